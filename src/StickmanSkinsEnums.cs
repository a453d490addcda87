/// <summary>
/// The stickman outfits, named by skin assets, IAP packs and achievement rewards.
/// </summary>
public enum StickmanSkinsEnums
{
    None,
    Classic,
    Racer,
    Ninja,
    Astronaut
}

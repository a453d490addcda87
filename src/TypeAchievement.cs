/// <summary>
/// Which reward payload of an achievement applies.
/// </summary>
public enum TypeAchievement
{
    Gold,
    GoldSkin,
    GoldVehicle,
    GoldSkinVehicle,
    GoldMap
}

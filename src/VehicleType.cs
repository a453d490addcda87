/// <summary>
/// Kind of vehicle a car asset is, also named by IAP packs and achievement rewards that give one.
/// </summary>
public enum VehicleType
{
    None,
    Jeep,
    Buggy,
    Motorbike,
    Tank
}

/// <summary>
/// Which record an achievement tracks, one per reach class of Achievement.cs.
/// </summary>
public enum TypeMission
{
    AirTime,
    Height,
    Distance,
    Fractures
}

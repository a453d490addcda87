/// <summary>
/// One value per stickman body part; a skin's sprite goes to every part with the same value.
/// </summary>
public enum PlayerComponentID
{
    Head,
    Neck,
    BodyTop,
    Body,
    UpperArm,
    LowerArm,
    Hand,
    UpperLeg,
    LowerLeg,
    Foot
}

/// <summary>
/// Damage of one limb hit, passed to StickmanPhysicsController.OnLimbCollision.
/// </summary>
public struct LimbCollisionDamage
{
    public float minDamage;
    public float maxDamage;
    public float damage;
    public float damagePercent;
}

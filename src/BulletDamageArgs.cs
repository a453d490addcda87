/*
 * Holds a raycast hit, damage amount and travel direction for one bullet.
 */
using UnityEngine;

public class BulletDamageArgs
{
    public RaycastHit hitInfo;
    public float damage;
    public Vector3 bulletDirection;
}

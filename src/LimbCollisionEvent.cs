/*
 * Signature for limb-hit callbacks: the collision, the limb and its damage.
 */
using UnityEngine;

public delegate void LimbCollisionEvent(Collision2D collision, StickmanPhysicsLimb limb, LimbCollisionDamage damage);

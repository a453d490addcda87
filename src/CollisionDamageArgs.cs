/*
 * Holds the 2D collision and the two game objects it involves.
 */
using UnityEngine;

public class CollisionDamageArgs
{
    public Collision2D collision;
    public GameObject a, b;
}

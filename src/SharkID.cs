/*
 * Added to a chosen target; SharkMovement skips any object that already carries one.
 */
using UnityEngine;

public class SharkID : MonoBehaviour {
    public bool isDeath = false;
}

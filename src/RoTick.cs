/*
 * Carries a single isinZone flag, hidden in the inspector.
 */
using UnityEngine;

public class RoTick : MonoBehaviour {

    [HideInInspector]
    public bool isinZone;
}

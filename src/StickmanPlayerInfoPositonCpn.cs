/*
 * Holds shared Vector3 values with only a Y component set. The fields are public, static and not
 * readonly, so any code can read or overwrite them at runtime.
 */
using System;
using UnityEngine;
[Serializable]
public static class StickmanPlayerInfoPositonCpn
{
    /// <summary>
    /// Some fields start with equal values, for example bodyTopPos and Neck both use 1.7 on Y. They
    /// are still separate fields, so assigning one leaves the other unchanged.
    /// </summary>
    public static Vector3 bodyTopPos = new Vector3(0.0f, 1.7f, 0.0f);
    public static Vector3 Neck = new Vector3(0.0f, 1.7f, 0.0f);
    public static Vector3 head = new Vector3(0.0f, 3.56f, 0.0f);
    public static Vector3 HL1 = new Vector3(0.0f, 1f, 0.0f);
    public static Vector3 HL2 = new Vector3(0.0f, 2.7f, 0.0f);
    public static Vector3 Hand1 = new Vector3(0.0f, 2.5f, 0.0f);
    public static Vector3 HR1 = new Vector3(0.0f, 1f, 0.0f);
    public static Vector3 HR2 = new Vector3(0.0f, 2.7f, 0.0f);
    public static Vector3 Hand2 = new Vector3(0.0f, 2.5f, 0.0f);
    public static Vector3 LL1 = new Vector3(0.0f, 0.0f, 0.0f);
    public static Vector3 LL2 = new Vector3(0.0f, 3.27f, 0.0f);
    public static Vector3 LIT = new Vector3(0.0f, 3.37f, 0.0f);
    public static Vector3 LR1 = new Vector3(0.0f, 0.0f, 0.0f);
    public static Vector3 LR2 = new Vector3(0.0f, 3.27f, 0.0f);
    public static Vector3 RIT = new Vector3(0.0f, 3.37f, 0.0f);
}

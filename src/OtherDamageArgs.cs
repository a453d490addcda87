/*
 * Pairs an arbitrary value with a System.Type describing it.
 */
using UnityEngine;

public class OtherDamageArgs
{
    public System.Type type;
    public System.Object argValue;
}

/*
 * Attribute holding one integer, order, set through its constructor.
 */
using UnityEngine;

public class ScriptOrder : System.Attribute {
    public int order;

    public ScriptOrder(int order)
    {
        this.order = order;
    }
}

/*
 * Turns the HingeJoint2D on each object in Hands on or off, so every entry needs one.
 */
using UnityEngine;

public class StickmanControlMotor : MonoBehaviour
{
    public GameObject[] Hands;
    public void setHingleJoin2d(bool isOn)
    {
        for (int i = 0; i < Hands.Length; i++)
        {
            Hands[i].GetComponent<HingeJoint2D>().enabled = isOn;

        }
    }
}

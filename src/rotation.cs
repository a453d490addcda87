/*
 * Spins the object while it is enabled by adding the three rotation values to its local Euler
 * angles on a repeating 0.0167 s timer.
 */
using UnityEngine;
public class rotation : MonoBehaviour
{
    public float xRotation;
    public float yRotation;
    public float zRotation;

    void OnEnable()
    {
        InvokeRepeating("rotate", 0, 0.0167f);
    }

    void OnDisable()
    {
        CancelInvoke();
    }

    public void clickOn()
    {
        CancelInvoke();
        // Cancelling first keeps the timer from running twice.
        InvokeRepeating("rotate", 0, 0.0167f);
    }

    public void clickOff()
    {
        CancelInvoke();
    }
    void rotate()
    {
        // The spin speed depends on the number of calls, not on frame time.
        transform.localEulerAngles = transform.localEulerAngles + new Vector3(xRotation, yRotation, zRotation);
    }


}

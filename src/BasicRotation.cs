using UnityEngine;



   
public class BasicRotation : MonoBehaviour
{
    public float speed = 5f;

    // Update is called once per frame
    void Update()
    {
        // Spins around Y only while the right mouse button is held, by mouse X movement times
        // speed.
        if(Input.GetKey(KeyCode.Mouse1))
        transform.Rotate(0, Input.GetAxis("Mouse X") * speed, 0);
    }
}

using UnityEngine;

/// <summary>
/// Spins the object at the given degrees per second on each axis, independent of frame rate.
/// </summary>
public class AutoRotate : MonoBehaviour {

    public float xspeed, yspeed, zspeed;
	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {

        transform.Rotate(xspeed * Time.deltaTime , yspeed * Time.deltaTime, zspeed * Time.deltaTime);
    }
   
}

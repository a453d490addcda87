using UnityEngine;

public class StickmanhandControl : MonoBehaviour {

	HingeJoint2D hin;
	float breakForce;
	public float GetBreakForce()
	{
		return breakForce;
	}
	public void setBreakForce(float v){
		breakForce = v;
	}
	// Use this for initialization
	void Start () {
	}

    public void SetIsGrabMobile(Rigidbody2D RigiGrab,bool state)
    {    
        // Each call adds another joint, and hin keeps only the latest.
        hin = this.gameObject.AddComponent<HingeJoint2D>();
        hin.connectedBody = RigiGrab;
        hin.autoConfigureConnectedAnchor = false;
        // breakForce is copied into the joint when it is created, so call setBreakForce before
        // grabbing. Until then it is 0.
        hin.breakForce = breakForce;
        hin.breakTorque = breakForce;
    }
    public void SetIsGrabMobile()
    {
        // Release only detaches and disables the joint. The component stays on the object.
        if (hin != null)
        {
            hin.connectedBody = null;
            hin.enabled = false;
            hin.enabled = false;
        }
    }

}

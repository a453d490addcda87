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
        // The joint is added on the first grab and reused by later ones.
        if (hin == null)
        {
            hin = this.gameObject.AddComponent<HingeJoint2D>();
        }
        hin.enabled = true;
        hin.connectedBody = RigiGrab;
        hin.autoConfigureConnectedAnchor = false;
        // breakForce is copied into the joint on each grab, so call setBreakForce before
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

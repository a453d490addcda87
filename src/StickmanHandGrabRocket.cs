/*
 * Lets a hand latch onto a rocket. Hitting an object whose layer is in layers stops the parent
 * player's motion, joins the hand to the object's Rigidbody2D with a strong hinge and activates
 * its rocketController.
 */
using UnityEngine;

public class StickmanHandGrabRocket : MonoBehaviour
{
    public LayerMask layers;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (PhysicsUtils.LayerIsInLayerMask(collision.gameObject.layer, layers))
        {
            PlayerController p = GetComponentInParent<PlayerController>();
            p.SetOffVelocity();
            SetIsGrabMobile(collision.gameObject.GetComponent<Rigidbody2D>());
            rocketController rocket = collision.gameObject.GetComponent<rocketController>();
            rocket.setisactive(true);
        }
    }

    public void SetIsGrabMobile(Rigidbody2D RigiGrab)
    {
        // Each call adds a new joint, so repeated hits stack several hinges; each joint breaks
        // past 30000 force or torque.
        HingeJoint2D hinge = gameObject.AddComponent<HingeJoint2D>();
        hinge.connectedBody = RigiGrab;
        hinge.autoConfigureConnectedAnchor = false;
        hinge.breakForce = 30000;
        hinge.breakTorque = 30000;
    }


}

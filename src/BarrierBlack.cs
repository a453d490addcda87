/*
 * Moves a barrier between its start position and pos1 on a timer, and while it is up it knocks
 * away whatever collides with it. countTimeUp raises it after timeUp seconds and lowers it after
 * 1.5 × timeUp, then restarts from 0. Objects on LayersSpecial are launched through the game
 * manager's player controller, and other rigidbodies directly.
 */
using UnityEngine;

public class BarrierBlack : MonoBehaviour {
    private Rigidbody2D rigi;
    private BoxCollider2D box;
    public Transform pos1;
    private Vector3 StartPos;
    public bool isUp;
    public bool upping;
    public float countTimeUp;
    public float timeUp = 2.5f;
    private float speed = 2.5f;
    private float ForceUp = 15f;

    public LayerMask LayersSpecial;

    // Use this for initialization
    void Start () {
        rigi = GetComponent<Rigidbody2D>();
        box = GetComponent<BoxCollider2D>();
        StartPos = transform.position;

    }
	
	// Update is called once per frame
	void Update () {

        if(isUp)
        {
            // Lerp with t = speed × deltaTime covers a fixed fraction of the remaining gap each
            // frame, for example 2.5 × 0.02 = 5% at 50 fps, so the barrier eases in and never
            // lands exactly on the target.
            transform.position = Vector3.Lerp(transform.position, pos1.position, speed * Time.deltaTime);
        }
        else
        {
            transform.position = Vector3.Lerp(transform.position, StartPos, speed * Time.deltaTime);
        }
        // With timeUp 2.5 the barrier rises at 2.5 s and falls at 3.75 s, so it is up for 1.25 s
        // in each 3.75 s cycle.
        if(countTimeUp > timeUp)
        {
            isUp = true;
            upping = true;
        }
        if(upping && countTimeUp > timeUp * 1.5f)
        {
            isUp = false;
            upping = false;
            countTimeUp = 0;
        }
        countTimeUp += Time.deltaTime;
    }
    void OnCollisionEnter2D(Collision2D collision)
    {
        if (isUp)
        {
            if (collision.contacts.Length > 0)
            {
              
                float speedX = collision.relativeVelocity.magnitude;
                speedX = speedX * 2.0f;
                // The direction points from the first contact point to the hit object's centre,
                // pushing it away from the barrier.
                Vector3 direc = ((Vector2)collision.gameObject.transform.position - collision.contacts[0].point).normalized;

                if (!PhysicsUtils.LayerIsInLayerMask(collision.gameObject.layer,LayersSpecial))
                {


                    
                    Rigidbody2D rigibodyPlayer = collision.gameObject.GetComponent<Rigidbody2D>();
                
                    if(rigibodyPlayer != null)
                    {
              
                        rigibodyPlayer.velocity = Vector2.zero;
                        // The vertical part gets an extra 5.5×. For example, a relative speed of 2
                        // gives speedX 4, so the force is (direc.x × 60, direc.y × 330).
                        rigibodyPlayer.AddForce(new Vector2(direc.x * speedX * ForceUp, direc.y * 5.5f * speedX * ForceUp));
                    }
                 
                }
                else
                {
                    // For a special-layer hit, the game manager's player is launched, not the
                    // object that collided.
                    if (PersistentSingleton<GameManager>.Instance._PlayerCtrl != null)
                    {
                        PlayerController ctrl = PersistentSingleton<GameManager>.Instance._PlayerCtrl;
                        ctrl.SetOffVelocity();
                        ctrl.SetVerticalForce(speedX * ForceUp, direc);
                        
                    }
                }
              
                

            }
        }
    }
}

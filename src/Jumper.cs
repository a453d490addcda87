/*
 * Launches bodies on LayerCollison toward Target for as long as they touch it. The direction is
 * fixed in Start, so moving Target or the pad later has no effect. A body tagged Player goes
 * through the game manager's controller, and other rigidbodies get a force on every contact step.
 */
using UnityEngine;

public class Jumper : MonoBehaviour{

    public Transform Target;
    public float JumpPlatformBoots;
    public LayerMask LayerCollison;
    Vector3 Direc = Vector3.zero;

    void Start()
    {

        Direc = Target.position - transform.position;
    }
    public void OnCollisionStay2D(Collision2D collider)
    {
        
        if(PhysicsUtils.LayerIsInLayerMask(collider.gameObject.layer,LayerCollison))
        {
            if (collider.gameObject.CompareTag("Player") )
            {

           
                if(PersistentSingleton<GameManager>.Instance._PlayerCtrl != null)
                {
                    PlayerController ctr = PersistentSingleton<GameManager>.Instance._PlayerCtrl;
                    ctr.SetOffVelocity();
                    // With JumpPlatformBoots 40, the player gets sqrt(400) = 20, while other
                    // bodies get sqrt(80) ≈ 8.94.
                    ctr.SetVerticalForce(Mathf.Sqrt(10 * JumpPlatformBoots), Direc.normalized);
                }              

            }
            else
            {
             
              
                if (collider.gameObject.GetComponent<Rigidbody2D>() != null)
                {
                  

                    Rigidbody2D phy = collider.gameObject.GetComponent<Rigidbody2D>();

                    phy.AddForce( Mathf.Sqrt(2 * JumpPlatformBoots) * Direc.normalized);
                }
                else
                {
                    return;
                }
          

            }
        }
     
    }
}

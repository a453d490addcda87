/*
 * Fires a volley of pooled arrows at the player once a collider on the chosen layers enters its
 * trigger. OnTriggerEnter2D turns on Action, and Update paces the shots with a delay timer,
 * counting them up to numArrow. ForceArrow takes each arrow from the pool, cycles through the
 * spawn points and launches it toward the player.
 */
using UnityEngine;

public class ArrowController : MonoBehaviour
{
    [SerializeField]
    private bool Action;

    [SerializeField]
    private int numArrow = 10;



    [SerializeField]
    private float speedDelay =1f;
    [SerializeField]
    private float countimedelay;

    [SerializeField]
    private float gravityArrow = 5f;

    [SerializeField]
    private float Force = 1000f;
    [SerializeField]
    private float Delaytimes=0.5f;
   


    private int numcountArrow;

    [SerializeField]
    private Transform[] PositionArrow;

    private int CountPos;

    [SerializeField]
    private LayerMask layercol;

    // Use this for initialization
    void Start()
    {

    }
    private void ForceArrow()
    {
        // After the last spot the index wraps to the first, so every tick fires an arrow.
        if (CountPos < PositionArrow.Length)
        {
            GameObject arr = PersistentSingleton<SimplePool>.Instance.GetObjectForType("Arrow", false);
            if ((arr.transform.GetChild(0)).gameObject != null)
            {
                (arr.transform.GetChild(0)).gameObject.SetActive(true);
            }
            arr.transform.position = PositionArrow[CountPos].position;
            arr.transform.LookAt(PersistentSingleton<GameManager>.Instance.Player.transform);
            rotateArrow rot = arr.GetComponent<rotateArrow>();
            // Casting to Vector2 drops z, so the launch direction lies in the 2D plane. After
            // normalizing, the force magnitude equals Force, e.g. 1000.
            Vector2 Direc = PersistentSingleton<GameManager>.Instance.Player.transform.position - PositionArrow[CountPos].position;
            Direc = Direc.normalized;
            // The reset must come before the force: an arrow that stuck earlier was left static
            // and a trigger, and AddForce would not move it.
            rot.setonStart();
            rot.setRigibody(gravityArrow);
            rot.AddforceArrow(Direc * Force);
            SoundManager.PlaySFX(SoundManager.Load("ArrowShoosh2"));

            CountPos = (CountPos + 1) % PositionArrow.Length;
        }
        else
        {
            // Reached only when PositionArrow is empty, since the modulo keeps CountPos in range.
            // No arrow is fired, but Update has already counted the shot.
            CountPos = 0;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Action)
        {

            if (numcountArrow < numArrow)
            {

                // The timer grows by deltaTime times speedDelay. With Delaytimes 0.5 and
                // speedDelay 1, one arrow fires about every half second, so ten arrows take about
                // five seconds.
                if (countimedelay < Delaytimes)
                {
                    countimedelay += Time.deltaTime * speedDelay;
                }
                else
                {
                    numcountArrow++;
                    countimedelay = 0;

                    ForceArrow();
                }



            }
            else
            {
                // numcountArrow is never reset, so a later trigger entry sets Action again only
                // for this branch to clear it on the next frame.
                Action = false;
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (PhysicsUtils.LayerIsInLayerMask(collision.gameObject.layer, this.layercol))
        {
            Action = true;
            
        }

    }

}

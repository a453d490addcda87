/*
 * Moves a Spine-animated shark through a state machine that Update drives. In Wander it eases
 * toward a random point inside the Min/Max bounds and picks a new point every timeWander seconds.
 * While CanFinding is true it tags a random candidate from the Water2DController with SharkID and
 * chases it until it leaves the bounds. A bite from the head calls DelayCanFinding, which pauses
 * finding and turning for 5.5 real seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Spine.Unity;

public class SharkMovement : MonoBehaviour
{
    private Rigidbody2D rigi;

    private BoxCollider2D boxcol2D;

    [SerializeField]
    SkeletonAnimation skeletonAnim;

    [SpineAnimation]
    public string wander;

    [SpineAnimation]
    public string attack;

    [SpineAnimation]
    public string dead;


    [Header("Min Move X")]
    public float MinX;
    [Header("Max Move X")]
    public float MaxX;

    [Header("Min Move y")]
    public float MinY;
    [Header("Max Move Y")]
    public float MaxY;

    public bool isright = true;
    private float speed = 0.5f;
    public float timeIdle = 2.5f;
    public float counttimeIdle;

    public float timeWander = 3f;
    public float CountTimeWander;
    /// <summary>
    /// In dead the switch does no movement, but the finding check at the end of Update still runs
    /// in any state.
    /// </summary>
    public enum SharkState { Idle, Wander, TargetIsFound, dead }
    public SharkState State;
    private bool Idle;
    private bool Isdling;

    private bool Wander;

    private bool wandered;

    /// <summary>
    /// CanFinding gates the target search and Canflip gates turning while chasing; DelayCanFinding
    /// clears both and later restores them.
    /// </summary>
    private bool CanFinding = true;
    private bool Canflip = true;

    private bool isWandering;

    public GameObject Head;

    [HideInInspector]
    public GameObject Target;
    Water2DController waterController;

    public LayerMask LayerTargets;
    int rd;
    float XTarget;
    float YTarget;

    bool isChoosedDirec;
    bool isTargeted;

    public bool getCanflip() {
        return Canflip;
    }

    public void setCanflip(bool v) {
        Canflip = v;
    }

    public void setCanFinding(bool v) {
        CanFinding = v;
    }

    public bool getCanFinding() {
        return CanFinding;
    }

    void Start()
    {
        // init

        rigi = GetComponent<Rigidbody2D>();

        boxcol2D = GetComponent<BoxCollider2D>();

        // Requires an object tagged Water with a Water2DController to be present when Start runs.
        waterController = GameObject.FindGameObjectWithTag("Water").GetComponent<Water2DController>();

        skeletonAnim = GetComponentInChildren<SkeletonAnimation>();
        XTarget = Random.Range(MinX, MaxX);
        YTarget = Random.Range(MinY, MaxY);
    }

    List<GameObject> targs = new List<GameObject>();
    void Update()
    {
     
        switch (State)
        {
            case SharkState.Idle:
                SharkIdle();
                break;
            case SharkState.Wander:
                Wander = true;
                SharkWander();
                break;
            case SharkState.TargetIsFound:
                // The bounds are exclusive: with MinX -5 and MaxX 5, a shark at x = 5 counts as
                // outside and gives up the chase.
                if (transform.position.x > MinX && transform.position.x < MaxX &&
                    transform.position.y > MinY && transform.position.y < MaxY)
                {
                    SharkFoundedTatget();
                }
                else
                {
                    Canflip = true;
                    // Finding stays off here; only DelayCanFinding sets it back to true.
                    CanFinding = false;
                    Idle = false;
                    Wander = true;
                    State = SharkState.Wander;
                }
                break;
            case SharkState.dead:
                break;
        }

        // The retarget timer runs only while Wander is set. Chasing clears Wander, so the timer
        // pauses during a chase.
        if (Wander && !Idle)
        {
            if (CountTimeWander > timeWander)
            {
                XTarget = Random.Range(MinX, MaxX);
                YTarget = Random.Range(MinY, MaxY);
                CountTimeWander = 0f;
            }
            else
            {
                CountTimeWander += Time.deltaTime;
            }
        }
        // Runs every frame while allowed and not chasing a target that still exists, so a chosen
        // target is kept until the bite or the bounds end the chase.
        if (CanFinding && (State != SharkState.TargetIsFound || Target == null))
        {
            SharkFindingTargets();
        }

    }

    public IEnumerator DelayCanFinding()
    {
        Canflip = false;
        CanFinding = false;
        Idle = false;
        Wander = true;
        State = SharkState.Wander;
        // Realtime wait, so the 5.5 s ignore the game's time scale.
        yield return new WaitForSecondsRealtime(5.5f);
        Canflip = true;
        CanFinding = true;
    }

    void SharkFindingTargets()
    {
        // The list from getTarget replaces targs; a null list ends the search for this frame.
        targs = waterController.getTarget();
        if (targs == null)
        {
            return;
        }

        if (targs.Count > 0)
        {
            // The integer Random.Range excludes its maximum, so rd runs from 0 to Count - 1. Only
            // one candidate is tried per frame, and one that already carries SharkID is skipped
            // until the next frame.
            rd = Random.Range(0, targs.Count);

            if (targs[rd].gameObject != null && targs[rd].GetComponent<SharkID>() == null)  
            {
                // The tag keeps every shark, this one included, from picking the same object
                // again.
                targs[rd].AddComponent<SharkID>();
                Target = targs[rd];
                State = SharkState.TargetIsFound;
            }
        }
    }
    public void SharkFoundedTatget()
    {
        Idle = false;
        Wander = false;
        skeletonAnim.AnimationName = attack;
        if (Target != null)
        {
            isright = Target.transform.position.x > transform.position.x ? true : false;

            if (Canflip)
            {
                flip();
            }
            // Eases toward the target's x and y with z fixed at 1, closing part of the gap each
            // frame, so the shark slows as it gets near.
            transform.position = Vector3.Lerp(transform.position,new Vector3(Target.transform.position.x, Target.transform.position.y, 1),
                Time.deltaTime * Random.Range(2.5f,speed));
        }


    }

    private IEnumerator isWanderRingStart()
    {

     
        yield return new WaitForSecondsRealtime(5.5f);
        isWandering = false;
       
    }

    public void SharkWander()
    {
        isWandering = true;
        skeletonAnim.AnimationName = wander;
        // Unlike the chase, wandering turns without checking Canflip.
        isright = XTarget > transform.position.x ? true : false;
        flip();
        transform.rotation = Quaternion.Euler(0, 0, 0);
        // The rate is 0.25 to 0.5 per second, so at 60 fps the shark closes at most about 0.8
        // percent of the gap each frame.
        transform.position = Vector3.Lerp(transform.position, new Vector3(XTarget, YTarget, 1),
                Time.deltaTime * Random.Range(0.25f,speed));
    }

    /// <summary>
    /// A positive x scale means facing right. The x scale is negated only when it disagrees with
    /// isright, and a flip sets z to 1.
    /// </summary>
    public void flip()
    {
        if (isright)
        {
            if (transform.localScale.x > 0)
                return;
            transform.localScale = new Vector3(-1 * transform.localScale.x, transform.localScale.y, 1);
        }
        else
        {
            if (transform.localScale.x > 0)
            {
                transform.localScale = new Vector3(-1 * transform.localScale.x, transform.localScale.y, 1);
            }
            else
                return;
        }
    }

    public void SharkIdle()
    {
        if (Isdling)
        {
            return;
        }
    
    }
}

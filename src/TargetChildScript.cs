/*
 * One hit part of a TargetScript target. A hit from a rigidbody on _LayerCollision posts the
 * road-map event with the parent's road and the score event. Only the first hit on the whole
 * target spawns "+Score" text and adds to the level goal. The hitting body is frozen and the
 * player stopped.
 */
using UnityEngine;

public class TargetChildScript : MonoBehaviour {
    public int Score;
    public GameObject point;
    public string nameTarget = string.Empty;
    public LayerMask _LayerCollision;
    TargetScript tg;
    private HingeJoint2D _hingle2d;
    // Use this for initialization
    void Start () {
        // Sibling parts share the parent's isTargeted flag, so whichever part is hit first scores
        // for all of them.
        tg = GetComponentInParent<TargetScript>();
        _hingle2d = GetComponent<HingeJoint2D>();
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (PhysicsUtils.LayerIsInLayerMask(collision.gameObject.layer, _LayerCollision))
        {
            print("zooo de");
            if (collision.gameObject.GetComponent<Rigidbody2D>() != null)
            {

            
                // Both events are posted on every qualifying hit, even after the target has
                // scored.
                EventDispatcherExtension.PostEvent(this, EventID.OnNoteRoadMap, tg.road);
                EventDispatcherExtension.PostEvent(this, EventID.OnPostScore, Score);

                Rigidbody2D rigi = collision.gameObject.GetComponent<Rigidbody2D>();

                if (!tg.isTargeted)
                {
                    print("cong score de may oi" + Score);
                    GameObject obj = Instantiate(point, this.transform.position, Quaternion.identity);
                    RisingText text = obj.GetComponent<RisingText>();
                    text.setup("+ " + Score, 0.15f, 2f, 100);
                    tg.isTargeted = true;
                    LevelGoalManager.instance.goal.progress = GoalProgress.completed;
                    LevelGoalManager.instance.goal.Stats.numStats += Score;
                }


                // FreezeAll locks position and rotation of the colliding body, not this part.
                rigi.constraints = RigidbodyConstraints2D.FreezeAll;
                if (PersistentSingleton<GameManager>.Instance.Player != null && PersistentSingleton<GameManager>.Instance._PlayerCtrl != null)
                {
                    PersistentSingleton<GameManager>.Instance._PlayerCtrl.setvelocity(Vector2.zero);
                    PersistentSingleton<GameManager>.Instance._PlayerCtrl.SetAllRigibody(0);
                    setkinematic();
                }

            }





        }
    }
    /// <summary>
    /// Repeats the caller's player and controller check before making the player's bodies
    /// kinematic.
    /// </summary>
    private void setkinematic()
    {
        if (PersistentSingleton<GameManager>.Instance.Player != null && PersistentSingleton<GameManager>.Instance._PlayerCtrl != null)
        {
           

            PersistentSingleton<GameManager>.Instance._PlayerCtrl.setIsKillnematicAll();

        }
    }
}

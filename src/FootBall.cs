/*
 * Keeps the ball weightless until something on _LayerMask hits it. It then applies gravity scale
 * Gravity and a horizontal push of Dame away from the hitter. GoalKeeper sets isgoal.
 */
using UnityEngine;

public class FootBall : MonoBehaviour {
    [HideInInspector]
    public bool isgoal;

    private Rigidbody2D rigi;
    [SerializeField]
    private LayerMask _LayerMask;
    [SerializeField]
    private float Gravity = 1;
    [SerializeField]
    private float Dame = 5000;
    // Use this for initialization
    void Start () {
        rigi = GetComponent<Rigidbody2D>();
        rigi.gravityScale = 0;
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {

        if (PhysicsUtils.LayerIsInLayerMask(collision.gameObject.layer, _LayerMask))
        {
            rigi.gravityScale = Gravity;
       
        // A ball right of the hitter goes right. Equal or left x sends it left.
        if ((transform.position - collision.transform.position).x > 0)
            {
                rigi.AddForce(Vector2.right * Dame);
            }
            else
            {
                rigi.AddForce(Vector2.left * Dame);
            }

        }
    }
}

/*
 * Holds the physics state of an enemy built from child rigidbodies linked by hinge joints. Start
 * collects the bodies and joints, sets the joints' break forces, makes every body kinematic and
 * applies a gravity scale; Update then watches for any body starting to move and latches a flag
 * once. Other components push the bodies, switch them to dynamic and change their gravity through
 * the public methods, and read and write the isdeath and isColled flags.
 */
using UnityEngine;

public class EnemyController : MonoBehaviour
{

    public float DameCpn = 100;
    Rigidbody2D[] ListRigi;
    [SerializeField]
    HingeJoint2D[] _HingleJoin;
    [HideInInspector]
    public bool isColled;
    public bool isdeath;
    [SerializeField]
    private bool isHaveGravity;
    public float Gravity = 2.5f;
    public int Score = 30;
    public bool isCheckMission; // Khai báo biến này trên Enemy mỗi khi là riêng của Mission (Diệt quái ) 
    private bool khoichech;
    public float BreakForce = 10000;


    // Use this for initialization
    void Start()
    {
        ListRigi = GetComponentsInChildren<Rigidbody2D>();
        _HingleJoin = GetComponentsInChildren<HingeJoint2D>();
        for (int i = 0; i < _HingleJoin.Length; i++)
        {
            // With auto-configuration off, Unity stops recomputing the connected anchor, so each
            // joint keeps its set anchor when the bodies move.
            _HingleJoin[i].autoConfigureConnectedAnchor = false;
        }
        SetBreakForce();
        // Bodies start kinematic and ignore forces until setIskinematic(false) makes them dynamic.
        setIskinematic(true);
        if (isHaveGravity == true)
        {
            setRigiBody(Gravity);
        }
        else
        {
            setRigiBody(0);
        }
        for (int i = 0; i < ListRigi.Length; i++)
        {
            ListRigi[i].collisionDetectionMode = CollisionDetectionMode2D.Discrete;
        }
    }

    public bool checkRigi()
    {
        for (int i = 0; i < ListRigi.Length; i++)
        {
            // One moving body is enough to return true; with no bodies the method returns false.
            if (ListRigi[i].velocity != Vector2.zero)
            {
                return true;
            }
        }
        return false;
    }

    private void Update()
    {
        if (isdeath == false && khoichech == false)
        {
            if (checkRigi() == true)
            {
                isHaveGravity = true;
                // khoichech latches, so checkRigi runs each frame only until the first movement is
                // seen or the enemy is flagged dead.
                khoichech = true;
            }
        }
    }
    public void AddForce(float force, Vector2 dir)
    {
        for (int i = 0; i < ListRigi.Length; i++)
        {
            ListRigi[i].AddForce(force * dir);
        }
    }
    void GetChilds()
    {
        foreach (Transform child in transform)
        {
        }
    }
    public void setRigiBody(float Gra)
    {
        _HingleJoin = GetComponentsInChildren<HingeJoint2D>();
        for (int i = 0; i < ListRigi.Length; i++)
        {
            ListRigi[i].gravityScale = Gra;
        }
    }
    public void setIskinematic(bool iskilnematic)
    {
        if (iskilnematic == true)
        {
            for (int i = 0; i < ListRigi.Length; i++)
            {
                ListRigi[i].bodyType = RigidbodyType2D.Kinematic;
            }
        }
        else
        {
            for (int i = 0; i < ListRigi.Length; i++)
            {
                ListRigi[i].bodyType = RigidbodyType2D.Dynamic;
            }
        }
    }
    public void SetBreakForce()
    {
        foreach (HingeJoint2D joint in _HingleJoin)
        {
            joint.breakForce = BreakForce;
        }
        // The length check keeps index 3 in range; with four or more joints the fourth one gets a
        // break force of 1000 instead of BreakForce.
        if (_HingleJoin.Length > 3)
        {
            if (_HingleJoin[3] != null)
            {
                _HingleJoin[3].breakForce = 1000;
            }
        }
    }
}

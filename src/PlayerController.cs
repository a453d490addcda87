/*
 * Drives a ragdoll stickman made of child Rigidbody2D parts through game events and trigger exits.
 * Start caches all child bodies, sprites, hinge joints and hand controls, stiffens the joints and
 * applies a shared gravity scale. A direction received through OnGetDirecArrow is stored and later
 * used when OnCarCollisionWall launches the body. Leaving an OUTCAR trigger marks the player out
 * of the car once, releases the hands and broadcasts OnOutCar. Other scripts tune jump rate,
 * gravity and grab strength through the public setters.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    Rigidbody2D[] _MylistRigi;
    HingeJoint2D[] _MyHingeJoin2D;
    SpriteRenderer[] _MySprites;
    StickmanhandControl[] Hands;
    [HideInInspector]
    public bool isOutCar;

    bool isJumped;
    float Gravity = 1f;
    [SerializeField] private bool isPlayerMotor;

    public bool GetPlayerMotor()
    {
        return isPlayerMotor;
    }
    public void setPlayerMotor(bool v)
    {
        isPlayerMotor = v;
    }
    /// <summary>
    /// Magnitude multiplier for the launch force in setJump; ArrowDirec starts as (2, 2), which
    /// normalises to about (0.707, 0.707) if no arrow event has arrived.
    /// </summary>
    float rateJump = 7.5f;
    Vector2 ArrowDirec = new Vector2(2, 2);
    public void setRateJump(float val)
    {
        rateJump = val;
    }
    public void setGravity(float val)
    {
        Gravity = val;
    }
    public float GetGravity()
    {
        return Gravity;
    }
    public float getRateJump()
    {
        return rateJump;
    }

    public void setRotateHand(bool isRotate)
    {
    }

    List<Vector3> LocalpositionCpn;
    private StickmanPlayer stickman;
    List<Vector2> VeloZero;
    private void Awake()
    {
        this.RegisterListener(EventID.OnGetDirecArrow, OnGetdirecArrow);
        this.RegisterListener(EventID.OnCarCollisionWall, OnCarCollisionWallEvent);
        this.RegisterListener(EventID.OnOutCar, OnOutCarEvent);
        stickman = GetComponent<StickmanPlayer>();
    }
    private void OnOutCarEvent(System.Object obj)
    {
        SetContrainsRigi(false);
    }
    private void OnCarCollisionWallEvent(System.Object obj)
    {
        // The launch happens at most once, guarded by isJumped, and only while the stickman is
        // airborne and still in the car.
        if (!stickman.isGrounded && !isOutCar && !isJumped)
        {
            isJumped = true;
            OffGrab();
            PersistentSingleton<GameManager>.Instance.SetOffWall();
            setJump();
            SetLayerSprite("Player");
        }
    }
    public void setConnectHingleJoin2D()
    {

    }

    /// <summary>
    /// The force scale grows with the arrow's signed angle. With 45 degrees the clamp keeps 45, and
    /// 45 / 70 ≈ 0.64, so the force is direction * 0.64 * 7.5 ≈ 4.8. An angle of 90 or more gives
    /// 1, and 20 or less gives 20 / 70 ≈ 0.29, never zero.
    /// </summary>
    private void setJump()
    {
        SetContrainsRigi(false);
        ArrowDirec = ArrowDirec.normalized;
        Debug.Log(ArrowDirec);

        float signedAngle = PhysicsUtils.GetSignedAngle(ArrowDirec);
        float minAngle = 20;
        float maxAngle = 90;
        float direcMulti = Mathf.Clamp01(Mathf.Clamp(signedAngle, minAngle, maxAngle) / (maxAngle - minAngle));
        Vector2 Force = ArrowDirec * direcMulti * rateJump;
        for (int i = 0; i < _MylistRigi.Length; i++)
        {
            if (_MylistRigi[i] != null)
            {
                // Velocity is cleared first so every part gets the same impulse however it was
                // moving.
                _MylistRigi[i].velocity = Vector2.zero;
                _MylistRigi[i].AddForce(Force);
            }
        }
    }
    /// <summary>
    /// Listeners are removed only while the dispatcher still exists.
    /// </summary>
    private void OnDestroy()
    {
        if (SinglentonMonoBehaviour<EventDispatcher>.instance != null)
        {
            this.RemoveEvent(EventID.OnGetDirecArrow, OnGetdirecArrow);
            this.RemoveEvent(EventID.OnCarCollisionWall, OnCarCollisionWallEvent);
            this.RemoveEvent(EventID.OnOutCar, OnOutCarEvent);
        }
    }
    void OnGetdirecArrow(System.Object obj)
    {
        {
            // The payload must be a boxed Vector3, since unboxing any other type throws
            // InvalidCastException; z is dropped when it becomes a Vector2.
            ArrowDirec = (Vector3)obj;
        }
    }
    public void SetLayerSprite(string layerName)
    {
        foreach (var item in _MySprites)
        {
            if (item != null)
            {
                item.sortingLayerName = layerName;
            }
        }
    }
    public void setlayerPhysic()
    {
        foreach (var item in _MySprites)
        {
            if (item != null)
            {
                item.gameObject.layer = 23;
            }
        }
    }



    void Start()
    {
        isOutCar = false;
        // These arrays are filled here, so methods that walk _MylistRigi or _MySprites need Start
        // to have run.
        _MylistRigi = GetComponentsInChildren<Rigidbody2D>();
        _MySprites = GetComponentsInChildren<SpriteRenderer>();
        _MyHingeJoin2D = GetComponentsInChildren<HingeJoint2D>();
        Hands = GetComponentsInChildren<StickmanhandControl>();
        LocalpositionCpn = new List<Vector3>();
        VeloZero = new List<Vector2>();
        foreach (var item in _MylistRigi)
        {
            // Records each body's starting local position, in the same order as _MylistRigi.
            LocalpositionCpn.Add(item.transform.localPosition);
        }
        for (int i = 0; i < _MyHingeJoin2D.Length; i++)
        {
            // Anchors stay as authored, and a joint breaks only past 25000 force or torque.
            _MyHingeJoin2D[i].autoConfigureConnectedAnchor = false;
            _MyHingeJoin2D[i].breakForce = 25000;
            _MyHingeJoin2D[i].breakTorque = 25000;
        }
        SetAllRigibody(Gravity);


        SetContrainsRigi(true);
        setRotateHand(false);
    }
    /// <summary>
    /// Refetches the hands on each call, so hands added or removed since Start are included; motor
    /// mode uses a weaker break force (2000) than the default (3000).
    /// </summary>
    public void SetHandControl(Rigidbody2D rigi, bool isState)
    {
        Hands = GetComponentsInChildren<StickmanhandControl>();
        float breakS;
        if (isPlayerMotor)
        {
            breakS = 2000;
        }
        else
        {
            breakS = 3000;
        }
        for (int i = 0; i < Hands.Length; i++)
        {
            Hands[i].setBreakForce(breakS);
            Hands[i].SetIsGrabMobile(rigi, isState);
        }
    }
    public void OffGrab()
    {
        Hands = GetComponentsInChildren<StickmanhandControl>();
        if (Hands.Length > 0)
        {
            for (int i = 0; i < Hands.Length; i++)
            {
                Hands[i].SetIsGrabMobile();
            }
        }
    }
    public void SetOffVelocity()
    {
        foreach (var item in _MylistRigi)
        {
            item.velocity = Vector2.zero;
        }
    }

    /// <summary>
    /// Makes every part kinematic and frozen in position and rotation, so physics no longer moves
    /// the body.
    /// </summary>
    public void setIsKillnematicAll()
    {
        for (int i = 0; i < _MylistRigi.Length; i++)
        {
            _MylistRigi[i].isKinematic = true;
            _MylistRigi[i].constraints = RigidbodyConstraints2D.FreezeAll;
        }
    }
    void SetContrainsRigi(bool Locked)
    {
    }

    public void SetAllRigibody(float gra)
    {
        foreach (var item in _MylistRigi)
        {
            item.useAutoMass = false;
            item.mass = 1;
            item.gravityScale = gra;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        // isOutCar lets the out-of-car step run only once, even when several OUTCAR triggers are
        // exited.
        if (collision.gameObject.CompareTag("OUTCAR") || collision.gameObject.CompareTag("OUTCAR2"))
        {
            if (!isOutCar)
            {
                isOutCar = true;
                SetContrainsRigi(false);
                OffGrab();
                if (SinglentonMonoBehaviour<EventDispatcher>.instance != null)
                {
                    this.PostEvent(EventID.OnOutCar);
                }
            }
        }
        if (collision.gameObject.CompareTag("CheckOutCar"))
        {
            // Invoke looks the method up by name, so renaming setlayerPhysic breaks this delayed
            // call.
            Invoke("setlayerPhysic", 1f);
        }
    }
    /// <summary>
    /// Resets each part's velocity, then adds Force scaled along Direc; z is dropped because
    /// AddForce takes a Vector2.
    /// </summary>
    public void SetVerticalForce(float Force, Vector3 Direc)
    {
        for (int i = 0; i < _MylistRigi.Length; i++)
        {
            if (_MylistRigi[i] != null)
            {
                _MylistRigi[i].velocity = Vector2.zero;
                _MylistRigi[i].AddForce(Force * Direc);
            }
        }
    }
    /// <summary>
    /// Overwrites the velocity of every cached part.
    /// </summary>
    public void setvelocity(Vector2 velo)
    {
        for (int i = 0; i < _MylistRigi.Length; i++)
        {
            _MylistRigi[i].velocity = velo;
        }
    }

}

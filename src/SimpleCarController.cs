/*
 * Drives a car's gas level and decides how it breaks. Start configures the wheel movement from
 * MyCarInfo and turns the wheel motors off; FixedUpdate then ramps countGas towards MaxGas while
 * isGasing is set, or back to MinGas otherwise, and passes it to WheelJointCarMovement as both
 * drive and torque direction. Wall and TNT collisions use the collision damage to decide whether
 * the car only sheds its walls and chairs or breaks apart through CarbrokenController. Event
 * listeners stop control when the player leaves the car and store a damage value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SimpleCarController : MonoBehaviour
{
    public Transform postionInstantPlayer;
    public CarbrokenController _Carbroken;
    public GameObject[] Chair;
    public GameObject[] wall;
    public Transform PositionArrow;
    private WheelJointCarMovement WheelsControl;
    [SerializeField]
    JointMotor2D _JoinMortor;
    /// <summary>
    /// Multiplier on every break impulse passed to CarbrokenController; the shown code keeps it at
    /// 1.
    /// </summary>
    private float ForceBroken = 1f;
    public CarsInfoObjectsAble MyCarInfo;
    private bool isBroken;
    private PolygonCollider2D Mypolygon;
    /// <summary>
    /// Once true, FixedUpdate keeps the motors off and control disabled on every step.
    /// </summary>
    [HideInInspector] private bool isDeath;
    private int num;
    [HideInInspector]
    public bool isGasing;
    private float MaxGas = 1;
    private float MinGas;
    /// <summary>
    /// Current gas level between MinGas (0 unless set) and MaxGas, reset to zero by counted wall
    /// hits.
    /// </summary>
    private float countGas;
    [SerializeField]
    private float DamePlayerWhenColl;
    /// <summary>
    /// isOpenWallcoll2 makes the OUTCAR2 trigger act only once; isOpenWallColl then marks that the
    /// next lighter wall hit runs the special break.
    /// </summary>
    private bool isOpenWallColl;
    private bool isOpenWallcoll2;
    private float MaxDameCollision;
    private float MinDameCollision;
    private float Dameoffwall;
    /// <summary>
    /// True for two seconds after a counted wall hit, so contacts in that window are skipped.
    /// </summary>
    private bool isCollision;
    [HideInInspector]
    public bool isMaxForce;
    private float tempcol;
    /// <summary>
    /// Set by the first guarded OnCarCollisionWall post, so the wall and TNT branches post that
    /// event and zero the velocity only once.
    /// </summary>
    private bool isJumpedOnWall;

    public bool GetGasing()
    {
        return isGasing;
    }

    public void setGasing(bool v)
    {
        isGasing = v;
    }

    public bool GetIsDeath()
    {
        return isDeath;
    }

    public void setIsDeath(bool v)
    {
        isDeath = v;
    }

    private void Awake()
    {
        // Listeners are registered in Awake, before any Start runs, and removed again in
        // OnDestroy.
        this.RegisterListener(EventID.OnOutCar, OnOutCarEvent);
        this.RegisterListener(EventID.OnGetDameWhenPlayerCollisionWallChair, GetDameCollisionEvent);
    }


    private void Start()
    {
        countGas = 0;
        isGasing = false;
        isDeath = false;
        isBroken = false;
        WheelsControl = GetComponent<WheelJointCarMovement>();
        _JoinMortor.motorSpeed = 0;
        _JoinMortor.maxMotorTorque = 0;
        Mypolygon = GetComponent<PolygonCollider2D>();
        // Copies the car's speed limits, rates and motor settings into the wheel controller, so it
        // must follow the GetComponent call above.
        WheelsControl.initialize(MyCarInfo);
        _Carbroken.DameNomarl1 = MyCarInfo.DameNormal1;
        _Carbroken.DameNormal2 = MyCarInfo.DameNormal2;
        MaxDameCollision = MyCarInfo.theAbilityToBreak;
        Dameoffwall = MyCarInfo.DameOffWall;
        setOff();
        // The start sound plays only when the car settings name one; the jeep sound then plays in
        // every case.
        if (MyCarInfo.nameAudioStart != string.Empty)
        {
            SoundManager.PlaySFX(MyCarInfo.nameAudioStart);
        }
        SoundManager.PlaySFX(SoundManager.Load("jeep"), true, .25f, .05f);
    }

    private void GetDameCollisionEvent(object obj)
    {
        // The event payload must be a boxed float; any other type makes this cast throw.
        DamePlayerWhenColl = (float)obj;
        print(DamePlayerWhenColl);
    }

    private void OnOutCarEvent(object obj)
    {
        // Leaving the car in the menu changes nothing; during play it marks the car dead, hides
        // the bottom buttons and stops wheel control.
        if (GameManager.Instance.isInMenu == false)
        {
            isDeath = true;
            GUIManager.Instance.botomButton.SetActive(false);
            WheelsControl.isCancontrol = false;
        }
    }

    private void OnDestroy()
    {
        this.RemoveEvent(EventID.OnOutCar, OnOutCarEvent);
        this.RemoveEvent(EventID.OnGetDameWhenPlayerCollisionWallChair, GetDameCollisionEvent);
    }
    
    public void setOff()
    {

        // Tank cars keep their motors; for other cars each non-null wheel joint has its motor
        // disabled.
        if (MyCarInfo.isTank == true)
        {
            return;
        }
        foreach (WheelJoint2D joint in WheelsControl.wheelJoints)
        {
            if (joint != null)
            {
                joint.useMotor = false;
            }
        }
    }
    private void FixedUpdate()
    {
        // A dead car is held with motors off and control disabled on every fixed step, and nothing
        // below runs.
        if (isDeath == true)
        {
            setOff();
            WheelsControl.isCancontrol = false;
            foreach (Rigidbody2D rigi in WheelsControl.TWheels)
            {
            }
            return;
        }
        // Control is re-enabled on every step while alive; outside the gameplay state countGas and
        // the wheel inputs are left unchanged.
        WheelsControl.isCancontrol = true;
        if (GameManager.Instance.gameState == GameState.gameplay)
        {
            if (isGasing == true)
            {
                // Example: with MaxGas 1 and a 0.02 s fixed step the level reaches 1 after 50
                // steps; a step that overshoots is clamped back to MaxGas on the next one.
                if (countGas < MaxGas)
                {
                    // The ramp follows the fixed step, so it takes MaxGas seconds at any frame rate.
                    countGas += Time.fixedDeltaTime;
                }
                else
                {
                    countGas = MaxGas;
                }
            }
            else
            {
                // Releasing gas turns the motors off at once while the level winds down at the
                // same rate it rose.
                setOff();
                if (countGas > MinGas)
                {
                    countGas -= Time.fixedDeltaTime;
                }
                else
                {
                    countGas = MinGas;
                }
            }
            // The same level feeds both the motor speed change and the body torque in
            // WheelJointCarMovement.
            WheelsControl.setDir(countGas);
            WheelsControl.settorqueDir(countGas);
        }
    }
    public void SetLayerBrokenSpecialCar()
    {
        _Carbroken.SetLayerSpecial();
    }
    public Vector3 GetPositionArrow()
    {
        return PositionArrow.position;
    }
    /// <summary>
    /// Shows or hides every non-null wall and chair object together; null slots are skipped.
    /// </summary>
    public void setWallCar(bool unlock)
    {
        for (int i = 0; i < wall.Length; i++)
        {
            if (wall[i] != null)
            {
                wall[i].SetActive(unlock);
            }
        }
        for (int j = 0; j < Chair.Length; j++)
        {
            if (Chair[j] != null)
            {
                Chair[j].SetActive(unlock);
            }
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Entering the OUTCAR2 trigger counts only above a gas level of 0.75; a slower entry
        // clears isMaxForce instead.
        if (collision.CompareTag("OUTCAR2"))
        {
            if (countGas > 0.75f)
            {
                // The bridge component is looked up only while none is cached, so the walls and
                // isMaxForce change only when this car fills the cache; isOpenWallColl is set on
                // the first fast entry either way.
                if (isOpenWallcoll2 == false)
                {
                    isOpenWallcoll2 = true;
                    if (GameManager.Instance.bridgeScr == null)
                    {
                        GameManager.Instance.bridgeScr = GameManager.Instance._bridge.GetComponent<bridgeWall>();
                        // A non-zero ishasWall drops the car's walls and chairs and arms the
                        // heavy-impact branch.
                        if (GameManager.Instance.bridgeScr.ishasWall != 0)
                        {
                            setWallCar(false);
                            isMaxForce = true;
                        }
                    }
                    isOpenWallColl = true;
                }
            }
            else
            {
                isMaxForce = false;
            }
        }
    }

    IEnumerator DelayIsCollision()
    {
        // Starting this coroutine opens the two-second window in which further wall contacts are
        // ignored.
        isCollision = true;
        yield return new WaitForSeconds(2f);
        isCollision = false;
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("WALL"))
        {
            // Every wall contact stops sound effects, even one inside the two-second window.
            SoundManager.StopSFX();
            if (!isCollision)
            {
                // Gas drops to zero on each counted wall hit, so the car has to ramp up again.
                countGas = 0;
                StartCoroutine(DelayIsCollision());
                // In play the damage comes from the collision; in the menu it is float.MaxValue,
                // which exceeds any theAbilityToBreak value.
                if (!GameManager.Instance.isInMenu)
                {
                    tempcol = PhysicsUtils.GetDamageByCollision(collision);
                }
                else
                {
                    tempcol = float.MaxValue;
                    setWallCar(false);
                    this.PostEvent(EventID.OnCarCollisionWall);
                }
                // The full break needs both a damage above theAbilityToBreak and an armed
                // isMaxForce. Example: damage 120 against an ability of 100 with isMaxForce false
                // takes the lighter branch below.
                if (tempcol > MaxDameCollision && isMaxForce == true)
                {
                    SinglentonMonoBehaviour<EffectsManager>.instance.PlaySoundOnce(
                     UnityEngine.Random.Range(0, 2) != 0 ? "crash-1" : "crash",
                        new SoundPlaySettings()
                        {
                            pitch = UnityEngine.Random.Range(0.5f, 1.5f),
                            volume = 0.25f
                        });
                    countGas = 0;
                    isGasing = false;
                    isDeath = true;                 
                    // isBroken limits the full break to the first heavy hit; a later heavy hit
                    // only drops the walls, and only when the player controller reports
                    // GetPlayerMotor as true.
                    if (!isBroken)
                    {
                        isBroken = true;
                        setWallCar(false);
                        if (SinglentonMonoBehaviour<EventDispatcher>.instance)
                        {
                            if (!isJumpedOnWall)
                            {
                                isJumpedOnWall = true;
                                this.PostEvent(EventID.OnCarCollisionWall);
                                GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                            }
                        }
                        print("cv:1111  " + tempcol);
                        foreach (GameObject gam in Chair)
                        {
                            if (gam != null)
                            {
                                gam.SetActive(false);
                            }
                        }
                        foreach (WheelJoint2D joint in WheelsControl.wheelJoints)
                        {
                            joint.enabled = false;
                        }
                        Mypolygon.enabled = false;
                        // The impulse points up and forward, five times stronger upward. Example:
                        // a damage of 40 with ForceBroken 1 gives (40, 200).
                        _Carbroken.isBroken(new Vector2(1, 5) * tempcol * ForceBroken, float.MaxValue);
                        if (GameManager.Instance._PlayerCtrl != null)
                        {
                            GameManager.Instance._PlayerCtrl.OffGrab();
                        }
                    }
                    else
                    {
                        print("cv:22222222  " + tempcol);
                        if (GameManager.Instance._PlayerCtrl != null && GameManager.Instance._PlayerCtrl.GetPlayerMotor() ==true)
                        {
                            setWallCar(false);
                        }
                    }
                }
                else
                {
                    setWallCar(false);
                    SinglentonMonoBehaviour<EffectsManager>.instance.PlaySoundOnce(
                     UnityEngine.Random.Range(0, 2) != 0 ? "crash-1" : "crash",
                        new SoundPlaySettings()
                        {
                            pitch = UnityEngine.Random.Range(0.5f, 1.5f),
                            volume = 0.25f
                        });
                    // Without isMaxForce the car breaks with the impulse (d, d) for damage d and
                    // passes d as the second argument; with it, the car also loses its collider
                    // and is marked dead.
                    if (isMaxForce == false)
                    {
                        if (GameManager.Instance._PlayerCtrl != null)
                        {
                            GameManager.Instance._PlayerCtrl.OffGrab();
                        }
                        _Carbroken.isBroken(new Vector2(1, 1) * tempcol * ForceBroken, tempcol);
                    }
                    else
                    {
                        print("zoooooooo");
                        _Carbroken.isBroken(new Vector2(1, 1) * tempcol * ForceBroken, float.MaxValue);
                        Mypolygon.enabled = false;
                        isDeath = true;
                        SoundManager.StopSFXObject(SoundManager.PlaySFX("jeep"));
                    }
                    // A fast OUTCAR2 entry armed isOpenWallColl; the next lighter wall hit
                    // consumes it, runs the special break and marks the car dead.
                    if (isOpenWallColl == true)
                    {
                        setWallCar(false);
                        isOpenWallColl = false;
                        if (!isJumpedOnWall)
                        {
                            isJumpedOnWall = true;
                            this.PostEvent(EventID.OnCarCollisionWall);
                            GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                        }
                        _Carbroken.BrokenObjectSpecial();
                        isDeath = true;
                        SoundManager.StopSFXObject(SoundManager.PlaySFX("jeep"));
                    }
                    if (tempcol < Dameoffwall)
                    {
                        setWallCar(false);
                    }
                }

            }
        }

        // TNT contact marks the car dead on every hit, with no two-second window, while isBroken
        // limits the break itself to the first contact.
        if (collision.gameObject.CompareTag("TNT"))
        {
            print("zo TNT");
            SinglentonMonoBehaviour<EffectsManager>.instance.PlaySoundOnce(
                 UnityEngine.Random.Range(0, 2) != 0 ? "crash-1" : "crash",
                    new SoundPlaySettings()
                    {
                        pitch = UnityEngine.Random.Range(0.5f, 1.5f),
                        volume = 0.25f
                    });
            isDeath = true;
            SoundManager.StopSFXObject(SoundManager.PlaySFX("jeep"));
            if (!isBroken)
            {
                isBroken = true;
                foreach (GameObject gam in Chair)
                {
                    if (gam != null)
                    {
                        gam.SetActive(false);
                    }
                }
                setWallCar(false);
                if (SinglentonMonoBehaviour<EventDispatcher>.instance)
                {
                    print("Car on Wall");
                    if (!isJumpedOnWall)
                    {
                        isJumpedOnWall = true;
                        this.PostEvent(EventID.OnCarCollisionWall);
                        GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                    }
                }
                foreach (GameObject gam in Chair)
                {
                    if (gam != null)
                    {
                        gam.SetActive(false);
                    }
                }
                foreach (WheelJoint2D joint in WheelsControl.wheelJoints)
                {
                    joint.enabled = false;
                }
                // The TNT impulse is a fixed (1, 1) scaled by ForceBroken and does not depend on
                // the collision damage.
                _Carbroken.isBroken(new Vector2(1, 1) * ForceBroken, float.MaxValue);
            }
        }
    }
}

/*
 * Runs the special-skill button as a cooldown gauge. The button image's alpha rises from 0 to 1
 * over waittime seconds while a label shows the percent; at full alpha the animators start, the
 * label reads "Ready" and presses are accepted. Start takes waittime from the current car and
 * starts the first cooldown shortly afterwards through Invoke. A press runs the skill through
 * GameManager; tank cars then restart the cooldown, and other cars return the game to gameplay.
 * The OnOutCar and OnPlayerClickNitroNotTank events both call OffBtn, which turns the skill off
 * only while the left splash is active.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIBtnSpecialSkill : MonoBehaviour
{

    public GameObject ArrowCircle;
   
   
    private UnityEngine.UI.Image ImgCooldown;
   
    public Text TxtCoolDown;
   



    private Animator _animator; 
    private Animator _animArrow;


    /// <summary>
    /// True while the gauge fills; Update clears it when the alpha reaches 1.
    /// </summary>
    private bool coolingDown = false;


    [SerializeField]
    CarsInfoObjectsAble CarInfo;


    /// <summary>
    /// Seconds per cooldown. It is set only when the car has a special skill, either in Start or
    /// from OnGetInfoCarforSpecialSkill.
    /// </summary>
    float waittime;
    /// <summary>
    /// Checked by SpecialSkill: false while cooling down, true once the gauge is full.
    /// </summary>
    private bool Canpush = false;

    AutoRotate _AutoRotate;


    void Awake()
    {
        this.RegisterListener(EventID.OnGetInfoCarforSpecialSkill, OnGetInfoCar);
       
        this.RegisterListener(EventID.OnOutCar, OutCarEvent);
        this.RegisterListener(EventID.OnPlayerClickNitroNotTank, NotTankEvent);
    }
    private void OnDestroy()
    {
        this.RemoveEvent(EventID.OnGetInfoCarforSpecialSkill, OnGetInfoCar);

        this.RemoveEvent(EventID.OnOutCar, OutCarEvent);
        this.RemoveEvent(EventID.OnPlayerClickNitroNotTank, NotTankEvent);
    }

    void NotTankEvent(object obj)
    {
        OffBtn();
    }
    void OutCarEvent(object obj)
    {
        OffBtn();
    }
    public void OffBtn()
    {
        if (GUIManager.Instance.SpecialSkillLeftSplash != null)
        {
            if (GUIManager.Instance.SpecialSkillLeftSplash.activeSelf == true)
            {
                PersistentSingleton<GameManager>.Instance.SetSpecialSkill(false);
            }
        }
    }
    float cooldownProgress;
    void Start()
    {
        this._animator = GetComponent<Animator>();
        this._animArrow = ArrowCircle.GetComponent<Animator>();
        this._animArrow.enabled = false;
        // Both animators stay off until the gauge is full, so the button and arrow animate only
        // when ready.
        this._animator.enabled = false;
        this.coolingDown = false;

        ImgCooldown = GetComponent<UnityEngine.UI.Image>();


        ArrowCircle.SetActive(false);

        Canpush = false;
        if (PersistentSingleton<GameManager>.Instance.Car.GetComponent<SimpleCarController>().MyCarInfo.isHaveSpecialSkill == true)
        {

            waittime = PersistentSingleton<GameManager>.Instance.Car.GetComponent<SimpleCarController>().MyCarInfo.timeCownDownSpecialSkill;


        }
       
        // The delayed call is looked up by its method-name string, so renaming CollingDownIvoke
        // stops the first cooldown from starting.
        Invoke("CollingDownIvoke", 0.02f);

       
        
    }

    void CollingDownIvoke()
    {
        this.coolingDown = true;
        Canpush = false;
        // Zero alpha starts the gauge empty, so Update's readiness check fails until
        // cooldownProgress climbs back to 1.
        ImgCooldown.color = new Color(1, 1, 1, 0);
    }

    void OnGetInfoCar(object v)
    {

        if (v != null)
        {
            // SpecialSkill replaces this again, reading the current car directly on each press.
            this.CarInfo = (CarsInfoObjectsAble)v;

            if (this.CarInfo.isHaveSpecialSkill == true)
            {
                waittime = this.CarInfo.timeCownDownSpecialSkill;
            }
        }
        else
        {
           print("Null");
        }
    }
  

    void Update()
    {
        if (this.coolingDown)
        {
            Canpush = false;
            ArrowCircle.SetActive(true);
            this._animator.enabled = false;
            this._animArrow.enabled = false;
            // cooldownProgress grows by deltaTime / waittime and reaches 1 after waittime seconds,
            // e.g. waittime 5 at 60 fps adds about 0.0033 per frame.
            cooldownProgress += ((1 / waittime) * Time.deltaTime);

            // The alpha follows cooldownProgress, so readiness below comes when it reaches 1.
            ImgCooldown.color = new Color(1, 1, 1, cooldownProgress);

            if (cooldownProgress <= 1)
            {
                // The percent label stops changing once cooldownProgress passes 1, e.g. 0.42 shows
                // "42%".
                TxtCoolDown.text = ((int)(cooldownProgress * 100)).ToString() + "%";
            }

        }
        // This runs whether or not a cooldown is active. While the alpha stays at or above 1,
        // Canpush is set true every frame.
        if (this.ImgCooldown.color.a>= 1)
        {
            this._animArrow.enabled = true;
            this._animator.enabled = true;
          
            // This is the ready look: the arrow is tinted white and scaled to 1.25, and the tank
            // branch of SpecialSkill scales it back to one.
            ArrowCircle.GetComponent<UnityEngine.UI.Image>().color = Color.white;
            ArrowCircle.GetComponent<UnityEngine.UI.Image>().gameObject.transform.localScale = new Vector3(1.25f, 1.25f, 1f);

            this.coolingDown = false;
            // Resetting progress here means a later cooldown starts from zero even if this one
            // went past 1.
            cooldownProgress = 0;
            TxtCoolDown.text = "Ready";



            Canpush = true;
           

        }
    }

    public void  SpecialSkill()
    {
        if (Canpush)
        {
            // Reads the car in play at press time rather than the one last sent by event.
            this.CarInfo = PersistentSingleton<GameManager>.Instance.Car.GetComponent<SimpleCarController>().MyCarInfo;
            ArrowCircle.SetActive(true);
            if (this.CarInfo.isHaveSpecialSkill == true)
            {
                PersistentSingleton<GameManager>.Instance.SpeciallSkill();
                print("run special skill");

                if (this.CarInfo.isTank == false)
                {

                    // This branch leaves the gauge full and coolingDown false.
                    SoundManager.PlaySFX("formula+1");
                    PersistentSingleton<GameManager>.Instance.isRunGame = true;
                    PersistentSingleton<GameManager>.Instance.gameState = GameState.gameplay;
                    PersistentSingleton<GameManager>.Instance.SetSpecialSkill(false);
                }
                else
                {
                    // For a tank car, the alpha, cooldownProgress, arrow scale and arrow animator reset
                    // together so the next cooldown starts from zero.
                    ImgCooldown.color = new Color(1, 1, 1, 0);
                    this.coolingDown = true;
                    this.ArrowCircle.SetActive(true);
                    ArrowCircle.GetComponent<UnityEngine.UI.Image>().gameObject.transform.localScale = Vector3.one;
                    _animArrow.Rebind();

                    cooldownProgress = 0;
                }



            }
            else
            {
                print("xe ko co special Skill");
                // A car with no special skill just switches the skill off.
                PersistentSingleton<GameManager>.Instance.SetSpecialSkill(false);
            }

        }
        else
        {
            print("dang nap dan");

        }
        
    }

}

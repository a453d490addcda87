/*
 * Holds the in-game panels and shows or hides them, mostly by fading through FadeAlpha, which
 * hands a FadeSettings to the UIFader singleton. Instance finds the scene's GUIManager lazily.
 * Awake subscribes to the OnActiveEffectAchievement event and OnDestroy unsubscribes. Each event
 * replays the cup achievement panel unless setisCuping(true) has blocked it. Awake also picks the
 * starting panel layout from GameManager.isInMenu and from a per-scene camera cinematic flag in
 * StorageLocal, keyed by the active scene's build index.
 */
using UnityEngine;
using UnityEngine.UI;
using MoreMountains.CorgiEngine;

public class GUIManager : MonoBehaviour 
{
   
	public GameObject HUD;
    public  GameObject botomButton;
    public GameObject PauseSplash;
    public  GameObject FixWallSplash;
    public GameObject btnHomeSplash;
    public GameObject OptionSlash;
    public GameObject RaceFinish;
    public GameObject ShopPn;
    public GameObject SpeedLine;
    public GameObject PPIap;
    public GameObject SpecialSkillLeftSplash;
    public GameObject FreeTrialPn;
    public GameObject CupAchievement;
    public GameObject BGNotEnough;
    public GameObject BtnSkip;
    public GameObject x2popup;
    public GameObject Btnx2GoldInRaceFinish;
    public GameObject BtnResetFinish;
    public GameObject RateUs;
    public GameObject CountimeEndGamePn;
    private bool isCuping = false;
    /// <summary>
    /// Backing field for Instance, filled on first access with FindObjectOfType; if no GUIManager
    /// is in the scene, Instance returns null.
    /// </summary>
    protected static GUIManager _instance;

    /// <summary>
    /// true fades alpha 0 to 1 using the standard fade-in time and activates the root; false fades
    /// 1 to 0 using the fade-out time with activateRoot false. A null target fades this manager's
    /// own object.
    /// </summary>
    public void FadeAlpha(bool inOrOut, GameObject target = null)
    {
        SinglentonMonoBehaviour<UIFader>.instance.Fade(new FadeSettings
        {
            fadeGroupRoot = target != null ? target : this.gameObject,
            startAlpha = inOrOut ? 0 : 1,
            endAlpha = inOrOut ? 1 : 0,
            fadeTime = inOrOut ? UIFader.standartFadeInTime : UIFader.standartFadeOutTime,
            fadeExceptions = null,
            activateRoot = inOrOut
        });
    }

    public static GUIManager Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance =FindObjectOfType<GUIManager>();
			}
			return _instance;
		}
	}

    public virtual void setHomeSplash(bool isEnable)
    {

        FadeAlpha(isEnable, btnHomeSplash);
    }

    public virtual void setBtnX2GoldFinish(bool v)
    {
        FadeAlpha( v, Btnx2GoldInRaceFinish);

    }
    public virtual void setx2popup(bool v)
    {
        FadeAlpha(v, x2popup);
    }

    void OnDestroy()
    {
        // Pairs with the registration in Awake so the event no longer calls into a destroyed
        // manager.
        this.RemoveEvent(EventID.OnActiveEffectAchievement, OnActiveEffectEvent);
    }

    private void OnActiveEffectEvent(object obj)
    {
        OnEnableCup();
    }

    protected virtual void Awake ()
	{
        this.RegisterListener(EventID.OnActiveEffectAchievement, OnActiveEffectEvent);
        // Example: not in menu and cinematic flag false. This block shows btnHomeSplash,
        // OptionSlash and botomButton. SetOffAllPn then hides OptionSlash and botomButton again,
        // but btnHomeSplash stays shown because SetOffAllPn never touches it.
        if (!PersistentSingleton<GameManager>.Instance.isInMenu)
        {
            PauseSplash.SetActive(false);
            FixWallSplash.SetActive(false);
            btnHomeSplash.SetActive(true);
            OptionSlash.SetActive(true);
            botomButton.SetActive(true);
            ShopPn.SetActive(false);
            RaceFinish.SetActive(false);
            SpecialSkillLeftSplash.SetActive(false);
            FreeTrialPn.SetActive(false);
            BtnSkip.SetActive(false);
        }
        // Runs in menu too, so a scene with the cinematic flag set always gets this layout
        // regardless of isInMenu.
        if (SinglentonMonoBehaviour<StorageLocal>.instance.GetCameraCinematicMap(UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex))
        {
            FreeTrialPn.SetActive(false);
            PauseSplash.SetActive(false);
            FixWallSplash.SetActive(false);
            btnHomeSplash.SetActive(true);
            OptionSlash.SetActive(true);
            botomButton.SetActive(true);
            ShopPn.SetActive(false);
            RaceFinish.SetActive(false);
            BtnSkip.SetActive(false);
        }
        else SetOffAllPn();
	}

    /// <summary>
    /// Sets these objects inactive at once, with no fade. HUD, btnHomeSplash, RaceFinish,
    /// CupAchievement and the other unlisted panels keep their state.
    /// </summary>
    public virtual void SetOffAllPn()
    {
        FreeTrialPn.SetActive(false);
        PauseSplash.SetActive(false);
        FixWallSplash.SetActive(false);
        OptionSlash.SetActive(false);
        botomButton.SetActive(false);
        ShopPn.SetActive(false);
        SpeedLine.SetActive(false);
        SpecialSkillLeftSplash.SetActive(false);
        PPIap.SetActive(false);
        BtnSkip.SetActive(false);
    }

    public virtual void SetPn(GameObject Go, bool v)
    {
        FadeAlpha(v, Go);
    }

    public virtual void SetPause(bool v)
    {
        FadeAlpha(v, PauseSplash);
    }

    public virtual void setBtnSkip(bool v)
    {
        FadeAlpha(v, BtnSkip);
    }


    /// <summary>
    /// Stops sound and hides the panels, then shows the home button at once and fades in
    /// RaceFinish. The stats go to the RaceFinishSplash component, which RaceFinish must carry.
    /// </summary>
    public virtual void ShowRaceStats(RaceStats currentRaceStats)
    {
        SoundManager.Stop();
        SetOffAllPn();
        btnHomeSplash.SetActive(true);
        FadeAlpha(true, RaceFinish);
        RaceFinishSplash RaceFinishScript = RaceFinish.GetComponent<RaceFinishSplash>();
        RaceFinishScript.ShowRaceStats(currentRaceStats);
    }


    public virtual void GameEnd()
    {
       
    }

    public virtual void setPpIap(bool isEnable)
    {
        FadeAlpha(isEnable, PPIap);
    }

    public virtual void setFreetrial(bool isEnable)
    {
        FadeAlpha(isEnable, FreeTrialPn);
    }

    public virtual void OnEnableCup()
    {
        // isCuping changes only through setisCuping, so while it is true every achievement event
        // is ignored.
        if (!isCuping)
        {
            if (CupAchievement.GetComponent<Animator>() != null)
            {
                // Rebind resets the Animator, so the cup animation starts over when the panel is
                // activated again.
                CupAchievement.GetComponent<Animator>().Rebind();
            }
            isEnableCup(true);
        }
        else
        {
            print("dang cupingg");
        }
    }
    public virtual void setisCuping(bool _iscuping)
    {
        isCuping = _iscuping;
    }
    public virtual void isEnableCup(bool isEnable)
    {
        CupAchievement.SetActive(isEnable);
    }

    
}

/*
 * Keeps one level's race state on an object whose fields outlive the scene, so CheckisInMenu has
 * to run on each new scene to reset every flag, find the bridge and rebind the out-of-car listener
 * before Intitial ties the player to the car. StartPlayerGame begins the run and the stats
 * tracking. An OnOutCar event then shows the countdown panel and schedules EndGame, which banks
 * the gold, updates the best gold, checks achievements and shows the finish panels. Panels are
 * switched through SetPanel. Scene changes cancel pending invokes and coroutines and reset the
 * time scale before loading.
 */
using Com.LuisPedroFonseca.ProCamera2D;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Runs a level's race across scene loads: the spawned car, driver and arrow, the run and pause
/// state, the in-level panels, the bridge wall settings, the end of the race and the scene changes.
/// </summary>
public class GameManager : PersistentSingleton<GameManager>
{
    /// <summary>
    /// Compared with the active scene's name to set isInMenu; while it is set, OnOutCar and EndGame
    /// do nothing.
    /// </summary>
    const string MenuScene = "MainGamePlay";
    /// <summary>
    /// Seconds between leaving the car and the scheduled EndGame.
    /// </summary>
    const float TimeCountEndGame = 5f;

    public GameObject Player;
    public GameObject Car;
    public GameObject Arrow;
    public PlayerController _PlayerCtrl;
    public GameObject _bridge;
    public bridgeWall bridgeScr;
    public GameState gameState;
    public bool isInMenu;
    public bool isRunGame;
    public bool pause;
    public bool ArrowFollowCar;
    public bool isActiveAnimationSpecialSkill;

    private SimpleCarController _CarCtrl;
    private bool isOutCar;
    /// <summary>
    /// Stops EndGame from running twice, once from the scheduled Invoke and once from a direct
    /// call.
    /// </summary>
    private bool isEndGame;
    /// <summary>
    /// Time scale saved by the pausing call, so a slowed scale such as 0.5 comes back as 0.5 rather
    /// than 1.
    /// </summary>
    private float timeScaleBeforePause = 1f;

    public void CheckisInMenu()
    {
        // Cancels an EndGame still scheduled from the previous level so that it cannot fire in the
        // new one.
        CancelInvoke("EndGame");
        isInMenu = SceneManager.GetActiveScene().name == MenuScene;
        isRunGame = false;
        pause = false;
        gameState = GameState.ready;
        ArrowFollowCar = false;
        isOutCar = false;
        isEndGame = false;
        bridgeScr = null;
        // Null when the level has no bridgeWall; hasWallOnBridge then writes PlayerPrefs instead.
        bridgeWall bridge = FindObjectOfType<bridgeWall>();
        _bridge = bridge != null ? bridge.gameObject : null;
        // The dispatcher is a scene object, so the listener is added again for each level.
        this.RemoveEvent(EventID.OnOutCar, OnOutCarEvent);
        this.RegisterListener(EventID.OnOutCar, OnOutCarEvent);
    }

    public void Intitial()
    {
        // Does nothing until both Car and Player are assigned, so it must be called after they are
        // spawned.
        if (Car == null || Player == null)
        {
            return;
        }
        _CarCtrl = Car.GetComponent<SimpleCarController>();
        _PlayerCtrl = Player.GetComponent<PlayerController>();
        CarsInfoObjectsAble info = _CarCtrl.MyCarInfo;
        Player.transform.position = _CarCtrl.postionInstantPlayer.position;
        _PlayerCtrl.setPlayerMotor(info.isMotor);
        _PlayerCtrl.setRateJump(info.PlayerForce);
        _PlayerCtrl.SetHandControl(Car.GetComponent<Rigidbody2D>(), true);
        if (Arrow != null)
        {
            Arrow.transform.position = _CarCtrl.GetPositionArrow();
            Arrow.SetActive(false);
        }
        if (ProCamera2D.Instance != null)
        {
            // Cleared first so the camera follows only this player, offset by the car's OffsetCam.
            ProCamera2D.Instance.RemoveAllCameraTargets();
            ProCamera2D.Instance.AddCameraTarget(Player.transform, 1f, 1f, 0f, info.OffsetCam);
        }
        this.PostEvent(EventID.OnGetInfoCarforSpecialSkill, info);
    }

    void Update()
    {
        // The arrow tracks the car only while ArrowFollowCar is set; CheckisInMenu clears it for
        // each level.
        if (ArrowFollowCar && Arrow != null && _CarCtrl != null)
        {
            Arrow.transform.position = _CarCtrl.GetPositionArrow();
        }
    }

    public void StartPlayerGame()
    {
        isRunGame = true;
        gameState = GameState.gameplay;
        // The stats manager belongs to the scene and may be missing; EndGame then works from an
        // empty RaceStats.
        if (RaceStatsManager.instance != null)
        {
            RaceStatsManager.instance.StartRace();
        }
    }

    public void SetOffWall()
    {
        if (_CarCtrl != null)
        {
            _CarCtrl.setWallCar(false);
        }
    }

    void OnOutCarEvent(object obj)
    {
        // Makes the countdown start at most once per level; later events, events in the menu and
        // events after the end are ignored.
        if (isInMenu || isOutCar || isEndGame)
        {
            return;
        }
        isOutCar = true;
        SetPanel(GUIManager.Instance.CountimeEndGamePn, true);
        // Scheduled by method name, so renaming EndGame also breaks the CancelInvoke calls that
        // use the same string.
        Invoke("EndGame", TimeCountEndGame);
    }

    public void EndGame()
    {
        GUIManager gui = GUIManager.Instance;
        // EndGame can also be called directly before the countdown runs out; the flag and the
        // CancelInvoke below keep the first call the only one.
        if (isEndGame || isInMenu || gui == null)
        {
            return;
        }
        isEndGame = true;
        CancelInvoke("EndGame");
        gameState = GameState.finished;
        SetPanel(gui.CountimeEndGamePn, false);
        // With no stats manager, a new RaceStats holds zero gold, so no money is added and the
        // double-gold button stays hidden.
        RaceStats stats = RaceStatsManager.instance != null ? RaceStatsManager.instance.FinishRace() : new RaceStats();
        SinglentonMonoBehaviour<Economy>.instance.money += stats.totalMoneyEarnfinal;
        StorageLocal storage = SinglentonMonoBehaviour<StorageLocal>.instance;
        // Example: earning 120 against a best of 100 makes 120 the new best; earning 80 leaves it
        // at 100.
        if (stats.totalMoneyEarnfinal > storage.BestGold)
        {
            storage.BestGold = stats.totalMoneyEarnfinal;
        }
        CheckAchievements(stats);
        gui.ShowRaceStats(stats);
        // The double-gold button is offered only when the race earned something.
        SetPanel(gui.Btnx2GoldInRaceFinish, stats.totalMoneyEarnfinal > 0);
        if (SinglentonMonoBehaviour<LogicManager>.instance.isFreeTrial)
        {
            ShowFreeTrial();
        }
    }

    /// <summary>
    /// Each achievement keeps the record of its mission through its reach setter (StorageLocal keeps
    /// the best), and is finished once that record meets its target.
    /// </summary>
    void CheckAchievements(RaceStats stats)
    {
        foreach (AchievementScriptObjectable achi in SinglentonMonoBehaviour<LoadFromResources>.instance.GetAllAchievement())
        {
            float record = 0f;
            float target = 0f;
            switch (achi._TypeMission)
            {
                case TypeMission.AirTime:
                    achi._AirTimeReach.CurentAirtime = stats.airTime;
                    record = achi._AirTimeReach.CurentAirtime;
                    target = achi._AirTimeReach.MaxAirTimeReach;
                    break;
                case TypeMission.Height:
                    achi._HeightReach.CurentHeightReach = stats.maxHeight;
                    record = achi._HeightReach.CurentHeightReach;
                    target = achi._HeightReach.MaxHeightReach;
                    break;
                case TypeMission.Distance:
                    achi._DistanceReach.CurrentDistanceReach = stats.maxDistance;
                    record = achi._DistanceReach.CurrentDistanceReach;
                    target = achi._DistanceReach.MaxDistance;
                    break;
                case TypeMission.Fractures:
                    achi._FraceturesReach.CurrentFracturesReach = stats.fracturesCount;
                    record = achi._FraceturesReach.CurrentFracturesReach;
                    target = achi._FraceturesReach.MaxFractures;
                    break;
            }
            // The IsEndMission check posts the effect only once, in the first race whose record
            // reaches the target; for example, a record of 12 against a target of 10 finishes the
            // achievement.
            if (!achi.IsEndMission && record >= target)
            {
                achi.IsEndMission = true;
                this.PostEvent(EventID.OnActiveEffectAchievement);
            }
        }
    }

    public void Pause(bool unpause)
    {
        // The flag is inverted: Pause(false) pauses and Pause(true) resumes. A call that asks for
        // the state already in place returns here, so calling Pause(false) twice leaves the saved
        // scale untouched.
        if (pause != unpause)
        {
            return;
        }
        pause = !unpause;
        if (pause)
        {
            timeScaleBeforePause = Time.timeScale;
            Time.timeScale = 0f;
        }
        else
        {
            Time.timeScale = timeScaleBeforePause;
        }
        GUIManager.Instance.SetPause(pause);
    }

    public void _CanInvoke()
    {
        // Cancels every pending Invoke on this object, EndGame included, along with its
        // coroutines; both scene loads call it first.
        CancelInvoke();
        StopAllCoroutines();
    }

    public void LoadCurrentScene()
    {
        _CanInvoke();
        // Reset so that a level left while paused, at scale 0, does not load frozen.
        Time.timeScale = 1f;
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// Goes on to the map with the next ID when it is free or bought, otherwise to the map selection.
    /// </summary>
    public void LoadNextScene()
    {
        LogicManager logic = SinglentonMonoBehaviour<LogicManager>.instance;
        string nextLevel = "SelectMap";
        if (logic.CurrrentMap != null)
        {
            foreach (MapsInfoScriptObjectAble map in SinglentonMonoBehaviour<LoadFromResources>.instance.GetAllMaps())
            {
                // Example: from map ID 3, a free or bought map 4 gives "LV4"; if map 4 is locked,
                // the target stays "SelectMap".
                if (map.ID == logic.CurrrentMap.ID + 1 && (map.IsFree || map.IsBuyed))
                {
                    logic.CurrrentMap = map;
                    nextLevel = "LV" + map.ID;
                    break;
                }
            }
        }
        // The trial ends once the level is left, whichever scene comes next.
        logic.isFreeTrial = false;
        SinglentonMonoBehaviour<StorageLocal>.instance.setCurrentLevel(nextLevel);
        _CanInvoke();
        Time.timeScale = 1f;
        // The chosen name is only stored through setCurrentLevel; the scene loaded here is always
        // "Loading".
        SceneManager.LoadScene("Loading");
    }

    public void BuyTrialMap()
    {
        LogicManager logic = SinglentonMonoBehaviour<LogicManager>.instance;
        MapsInfoScriptObjectAble map = logic.CurrrentMap;
        // Buying works only for the current map and only during its free trial.
        if (map == null || !logic.isFreeTrial)
        {
            return;
        }
        Economy economy = SinglentonMonoBehaviour<Economy>.instance;
        // Example: with 1500 gold and a price of 1000, 500 is left, the map is bought and the
        // trial panel closes; with 800 gold, the not-enough panel opens instead.
        if (economy.money >= map.Prices)
        {
            economy.money -= map.Prices;
            map.IsBuyed = true;
            logic.isFreeTrial = false;
            SetPanel(GUIManager.Instance.FreeTrialPn, false);
        }
        else
        {
            SetPanel(GUIManager.Instance.BGNotEnough, true);
        }
    }

    void ShowFreeTrial()
    {
        GameObject panel = GUIManager.Instance.FreeTrialPn;
        MapsInfoScriptObjectAble map = SinglentonMonoBehaviour<LogicManager>.instance.CurrrentMap;
        if (map != null && panel.GetComponent<UIFreeTrailPn>() != null)
        {
            // The price text is filled in only when the panel has a UIFreeTrailPn; the panel is
            // shown either way.
            panel.GetComponent<UIFreeTrailPn>().setonStart(Economy.IntToCurrencyString(map.Prices));
        }
        SetPanel(panel, true);
    }

    /// <summary>
    /// Fades a panel in or out; a hidden panel is left as it is rather than faded out again.
    /// </summary>
    void SetPanel(GameObject panel, bool v)
    {
        // Showing always goes through, but hiding goes through only when the panel is active.
        if (panel != null && (v || panel.activeSelf))
        {
            GUIManager.Instance.SetPn(panel, v);
        }
    }

    public void setBtnHomeSplash(bool v)
    {
        SetPanel(GUIManager.Instance.btnHomeSplash, v);
    }

    public void SetSpecialSkill(bool v)
    {
        SetPanel(GUIManager.Instance.SpecialSkillLeftSplash, v);
    }

    public void CheckHaveSpecialSkill()
    {
        // The skill panel is hidden while no car controller has been found by Intitial.
        bool hasSkill = _CarCtrl != null && _CarCtrl.MyCarInfo.isHaveSpecialSkill;
        SetSpecialSkill(hasSkill);
        if (hasSkill)
        {
            this.PostEvent(EventID.OnGetInfoCarforSpecialSkill, _CarCtrl.MyCarInfo);
        }
    }

    public void SpeciallSkill()
    {
        if (Car != null && Car.GetComponent<AbsSpecialSkill>() != null)
        {
            Car.GetComponent<AbsSpecialSkill>().SpecialSkill();
        }
    }

    /// <summary>
    /// The bottom controls and options; during a free trial the buy panel comes with them.
    /// </summary>
    public void BottomPopup(bool v)
    {
        SetPanel(GUIManager.Instance.botomButton, v);
        SetPanel(GUIManager.Instance.OptionSlash, v);
        // The free-trial buy panel opens again each time the bottom controls are shown.
        if (v && SinglentonMonoBehaviour<LogicManager>.instance.isFreeTrial)
        {
            ShowFreeTrial();
        }
    }

    public void BottomPopupCenimatic(bool v)
    {
        BottomPopup(v);
    }

    public void _OnlyBottom(bool v)
    {
        SetPanel(GUIManager.Instance.botomButton, v);
    }

    public void SetActiveShopPn(bool v)
    {
        SetPanel(GUIManager.Instance.ShopPn, v);
    }

    public void FixWall()
    {
        SetPanel(GUIManager.Instance.FixWallSplash, true);
    }

    public void btnXFixWallAction()
    {
        SetPanel(GUIManager.Instance.FixWallSplash, false);
    }

    public void SkipPreview()
    {
        this.PostEvent(EventID.OnSkipPreviewEvent);
    }

    public void hasWallOnBridge(bool v)
    {
        if (_bridge != null)
        {
            // With a bridge in the scene, the wall is set on it directly; otherwise the choice is
            // stored as 1 or 0 under "ishaswall".
            _bridge.GetComponent<bridgeWall>().setWall(v ? 1 : 0);
        }
        else
        {
            PlayerPrefs.SetInt("ishaswall", v ? 1 : 0);
        }
    }

    public void SlideWallValue(float value)
    {
        // Only stored here; nothing in this class reads it back.
        PlayerPrefs.SetFloat("RateBigWall", value);
    }
}

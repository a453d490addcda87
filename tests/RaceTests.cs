/*
 * Drives the race scenes through Host and EngineHost, then reads the results from the game's
 * singletons. Host taps, holds and releases named buttons, waits on game time, and fires triggers
 * or collisions between named objects. The static helpers build on one another: Level starts a
 * scene and calls Skip to pass the intro, Equip swaps the car and reloads, and Throw drives the
 * car into the wall so the break and the driver's launch can be checked. Every test ends by
 * requiring that EngineHost recorded no exceptions. The last three tests call the goal, damage and
 * gold logic directly with chosen inputs.
 */
using System.Linq;
using System.Reflection;
using Com.LuisPedroFonseca.ProCamera2D;
using UnityEngine;
using Xunit;

// The race: the level scenes played through the host, and the rules they rest on.
public class RaceTests
{
    static GameManager GM => GameManager.Instance;
    /// <summary>
    /// This is evaluated on each access, so after LoadCurrentScene or Equip it reaches the newly
    /// spawned car rather than one from before the reload.
    /// </summary>
    static SimpleCarController Car => GM.Car.GetComponent<SimpleCarController>();
    static GameObject Player => GM.Player;

    /// <summary>
    /// Visibility here means only whether Host.Find returns an object; a null result counts as not
    /// shown.
    /// </summary>
    static bool Shown(string name) => Host.Find(name) != null;

    // A level whose intro fly-over is skipped, with the race controls on screen.
    static void Level(string scene = "LV0")
    {
        Host.Start(scene);
        Skip();
    }

    /// <summary>
    /// The 2.1 second wait matches the point where the intro test finds the cinematic playing. Any
    /// non-null result from Tap fails the test, and the half second afterwards lets the race
    /// controls come up.
    /// </summary>
    static void Skip()
    {
        Host.Wait(2.1f);
        Assert.Null(Host.Tap("BtnSkip"));
        Host.Wait(0.5f);
    }

    // Bought and equipped, then the level restarted with it.
    static void Equip(string car)
    {
        // The car is marked as bought before ResetEquipCar is called, then the scene is reloaded
        // so the level spawns with that car.
        CarsInfoObjectsAble info = LoadFromResources.instance.GetCarsByName(car);
        info.isBuyed = true;
        LevelManager.Instance.ResetEquipCar(info);
        GM.LoadCurrentScene();
        Host.Wait(0.5f);
    }

    /// <summary>
    /// Only direct children of root are searched. The first child whose name matches exactly is
    /// returned, or null if none does; deeper descendants are never found.
    /// </summary>
    static GameObject Part(GameObject root, string name)
    {
        foreach (Transform child in root.transform)
        {
            if (child.name == name)
            {
                return child.gameObject;
            }
        }
        return null;
    }

    /// <summary>
    /// Gives degrees from the +x axis, between -180 and 180. For example, (1, 1) gives 45 and (0,
    /// -1) gives -90.
    /// </summary>
    static float Angle(Vector2 v) => Mathf.Atan2(v.y, v.x) * Mathf.Rad2Deg;

    /// <summary>
    /// Gas for 1.2 seconds gets the run going. Holding the aim for the given number of seconds sets
    /// the arrow before its release, so Throw(0f) releases it at once. The bridge trigger and a
    /// wall hit of strength 40 then deliver the crash.
    /// </summary>
    static void Throw(float aim)
    {
        Assert.Null(Host.Hold("BtnGas"));
        Host.Wait(1.2f);
        Assert.Null(Host.Hold("BtnAim"));
        Host.Wait(aim);
        Assert.Null(Host.Release("BtnAim"));
        EngineHost.TriggerEnter(GM.Car, Host.Find("BridgeTrigger"));
        Assert.Null(Host.Hit(GM.Car.name, "Wall", 40f));
    }

    [Fact]
    public void LevelStartsWithTheEquippedCarAndSkinAndPlaysTheIntroOnce()
    {
        Host.Start("LV0");
        Assert.Equal("Car1_Jeep", Car.MyCarInfo.name);
        Assert.Equal("Stickman(Clone)", Player.name);
        Assert.Equal("Skin1_Classic", Player.GetComponent<StickmanPlayerSkinsController>().getSkin().name);
        Assert.Equal(Color.black, Part(Player, "Head").GetComponent<SpriteRenderer>().color);
        // The race controls stay hidden while the intro plays and only appear after the skip.
        Assert.False(Shown("BottomPn"));
        Host.Wait(2.1f);
        Assert.True(Object.FindObjectOfType<ProCamera2DCinematics>().IsPlaying);
        Assert.Null(Host.Tap("BtnSkip"));
        Host.Wait(0.5f);
        Assert.False(Object.FindObjectOfType<ProCamera2DCinematics>().IsPlaying);
        Assert.True(Shown("BottomPn") && Shown("HomePn") && !Shown("BtnSkip"));
        Assert.False(Shown("SpecialSkillPn"));

        // Reloading the same level does not replay the intro: the controls are there at once, and
        // the skip button stays away even after three more seconds.
        GM.LoadCurrentScene();
        Host.Wait(0.5f);
        Assert.True(Shown("BottomPn") && !Shown("BtnSkip"));
        Host.Wait(3f);
        Assert.False(Shown("BtnSkip"));
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void GasStartsTheRunAndTheMotorAndTheAimHandsItsDirectionToTheDriver()
    {
        Level();
        Assert.Null(Host.Hold("BtnGas"));
        Host.Wait(1f);
        Assert.True(GM.isRunGame && Car.isGasing);
        Assert.Equal(GameState.gameplay, GM.gameState);
        // Only the sign and size of the motor speed are checked: one second of gas must push it
        // below -500.
        Assert.True(GM.Car.GetComponent<WheelJoint2D>().motor.motorSpeed < -500f);

        Assert.Null(Host.Hold("BtnAim"));
        Host.Wait(0.3f);
        Assert.True(GM.Arrow.activeSelf);
        ArrowAutoRotate arrow = GM.Arrow.GetComponent<ArrowAutoRotate>();
        // A 0.3 second hold leaves the rotating arrow between 20 and 40 degrees above the +x axis.
        Assert.InRange(Angle(arrow.OnGetDirec()), 20f, 40f);
        Assert.Null(Host.Release("BtnAim"));
        Assert.False(GM.Arrow.activeSelf);
        // ArrowDirec is a non-public instance field. It is read by reflection so the direction the
        // driver holds can be compared with the arrow's own direction after the release.
        object handed = typeof(PlayerController).GetField("ArrowDirec", BindingFlags.Instance | BindingFlags.NonPublic)
            .GetValue(Player.GetComponent<PlayerController>());
        Assert.Equal((Vector2)arrow.OnGetDirec(), (Vector2)handed);

        Assert.Null(Host.Release("BtnGas"));
        Assert.False(Car.isGasing);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void AHardWallHitBreaksTheCarThrowsTheDriverAlongTheArrowAndLimbHitsCountFractures()
    {
        Level();
        // A seat slot may be empty (setWallCar allows it); the break still runs to the end.
        Car.Chair = new[] { Part(GM.Car, "Seat"), null };
        Throw(0.3f);
        Vector2 aim = GM.Arrow.GetComponent<ArrowAutoRotate>().OnGetDirec();
        Assert.True(Car.GetIsDeath());
        Assert.All(new[] { "Bumper", "Door", "Roof", "Spare" }, p => Assert.NotNull(Part(GM.Car, p).GetComponent<Rigidbody2D>()));
        Assert.False(Part(GM.Car, "Seat").activeSelf || Part(GM.Car, "CarWall").activeSelf);
        Assert.NotNull(GameObject.Find("Sparks(Clone)"));
        Vector2 flight = Player.GetComponent<Rigidbody2D>().velocity;
        Assert.True(flight.magnitude > 20f);
        // The driver must fly faster than 20 and within 2 degrees of the aim. For example, an aim
        // at 30 degrees accepts a flight angle from 28 to 32.
        Assert.InRange(Angle(flight) - Angle(aim), -2f, 2f);

        // Leaving the OUTCAR trigger marks the driver as out of the car, and the countdown panel
        // replaces the race controls.
        Assert.Null(Host.Exit(Player.name, "OUTCAR"));
        Assert.True(Player.GetComponent<PlayerController>().isOutCar);
        Assert.True(Shown("CountdownPn") && !Shown("BottomPn"));
        // The score is sampled before the limb hits. A head hit of 40 and a foot hit of 10 must
        // add exactly one fracture and one point to the HUD score between them.
        int score = CurrentScoreListener.numScore;
        Assert.Null(Host.Hit("Head", "Ground", 40f));
        Assert.Null(Host.Hit("FootL", "Ground", 10f));
        Assert.Equal(1, RaceStatsManager.instance.currentRaceStats.fracturesCount);
        Assert.Equal((score + 1).ToString(), Host.Find<UnityEngine.UI.Text>("TxtScore").text);
        Assert.True(Player.GetComponent<StickmanPlayer>().isGrounded);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void TheCountdownEndsTheRaceWithTheFinishPanelAndAddsTheGold()
    {
        // The level is reached through two play taps from the starting scene rather than by
        // loading it directly.
        Host.Start();
        Assert.Null(Host.Tap("BtnPlay"));
        Host.Wait(0.5f);
        Assert.Null(Host.Tap("BtnPlay"));
        Host.Wait(0.5f);
        Skip();
        Throw(0f);
        Host.Wait(1f);
        Assert.Null(Host.Exit(Player.name, "OUTCAR"));
        // Thrown along the arrow, the driver rises, comes down on the ground and stays: no more air time nor distance.
        Host.Wait(4.6f);
        // Air time and distance are captured here, 4.6 seconds after the exit, and must be
        // unchanged when the finish arrives.
        RaceStats stats = RaceStatsManager.instance.currentRaceStats;
        (float air, float distance) = (stats.airTime, stats.maxDistance);
        Assert.True(Player.GetComponent<StickmanPlayer>().isGrounded && stats.maxHeight > 0f && distance > 0f);
        string score = CurrentScoreListener.numScore.ToString();
        // The finish is not up 4.6 seconds after the exit but is by 5.5 seconds.
        Assert.False(Shown("RaceFinish"));
        Host.Wait(0.9f);
        Assert.Equal(GameState.finished, GM.gameState);
        Assert.Equal((air, distance), (stats.airTime, stats.maxDistance));
        string Text(string name) => Host.Find<UnityEngine.UI.Text>(name).text;
        // Each stat is printed with one decimal and its unit. For example, 3.14 seconds of air
        // time reads 3.1s.
        Assert.Equal(new[] { air.ToString("n1") + "s", stats.maxHeight.ToString("n1") + "m", distance.ToString("n1") + "m" },
            new[] { Text("TxtAirTime"), Text("TxtHeight"), Text("TxtDistance") });
        Assert.Equal("0%", Text("TxtBonus"));
        Assert.Equal("Fly 100 m", Text("TxtGoal"));
        Assert.Equal("+1000", Text("TxtGoalReward"));
        Assert.Equal(score, Text("TxtTotalScore"));
        int gold = Economy.instance.money;
        // Gold is distance, plus twice the height, plus five times the air time, plus ten per
        // fracture, rounded, plus the goal's 1000. For example, 80, 12, 3 and 1 give 80 + 24 + 15
        // + 10 = 129, then 1129. No bonus applies, since the bonus shows 0%.
        Assert.Equal(Mathf.RoundToInt(distance + stats.maxHeight * 2f + air * 5f + stats.fracturesCount * 10f) + 1000, gold);
        Assert.Equal(Economy.IntToCurrencyString(gold), Text("TxtGoldEarned"));
        // The money equals this race's gold, so the player began with none, and the same amount is
        // saved as the best gold.
        Assert.Equal(gold, StorageLocal.instance.BestGold);
        Assert.True(Shown("BtnX2Gold") && !Shown("CountdownPn"));
        Assert.Equal(RaceStatsManager.instance.currentRaceStats.maxDistance, StorageLocal.instance.getDistanceReach());
        // Single requires exactly one Height mission among the achievements, and this race must
        // complete it.
        Assert.True(LoadFromResources.instance.GetAllAchievement().Single(a => a._TypeMission == TypeMission.Height).IsEndMission);
        Assert.True(Shown("CupAchievement"));
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void TheNitroButtonGetsReadyAndBoostsTheMotorbike()
    {
        Host.Start("LV0");
        Equip("Car3_Motorbike");
        Assert.Equal("StickmanMotor(Clone)", Player.name);
        Assert.True(Shown("SpecialSkillPn"));
        // A tap while the cooldown runs gives no boost: the acceleration stays at the car's base
        // rate.
        Assert.Null(Host.Tap("BtnSpecialSkill"));
        Assert.Equal(Car.MyCarInfo.AccelerationRate, GM.Car.GetComponent<WheelJointCarMovement>().getAccelerationRate());
        // The cooldown lasts the car's five seconds.
        Host.Wait(4.3f);
        // At 4.3 seconds the panel still counts down; by 5.0 seconds it reads Ready.
        Assert.Equal("94%", Host.Find<UnityEngine.UI.Text>("TxtCoolDown").text);
        Host.Wait(0.7f);
        Assert.Equal("Ready", Host.Find<UnityEngine.UI.Text>("TxtCoolDown").text);
        Assert.Null(Host.Tap("BtnSpecialSkill"));
        Assert.True(GM.Car.GetComponent<WheelJointCarMovement>().getAccelerationRate() > Car.MyCarInfo.AccelerationRate);
        Assert.True(Car.isGasing && GM.isRunGame);
        // The jump rate is 5000 raised by 150 percent: 5000 / 100 * 150 + 5000 = 12500.
        Assert.Equal(5000f / 100f * 150f + 5000f, Player.GetComponent<PlayerController>().getRateJump());
        // The nitro starts the run, and with it the race statistics.
        Player.transform.position += Vector3.right * 10f;
        Host.Wait(0.1f);
        // Moving the driver 10 units to the right must show up as at least 10 of recorded distance
        // within 0.1 seconds.
        Assert.True(RaceStatsManager.instance.currentRaceStats.maxDistance >= 10f);
        Host.Wait(0.5f);
        Assert.False(Shown("SpecialSkillPn"));
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void TheTankShootsAShellInSlowMotion()
    {
        Host.Start("LV0");
        // A cooldown that ends before the shell's five seconds do.
        LoadFromResources.instance.GetCarsByName("Car4_Tank").timeCownDownSpecialSkill = 2f;
        Equip("Car4_Tank");
        // 2.5 seconds covers the cooldown shortened to 2 seconds above.
        Host.Wait(2.5f);
        Assert.Null(Host.Tap("BtnSpecialSkill"));
        // The lookup runs before any wait, so the tap itself must spawn the object named
        // fireBallBase.
        GameObject shell = GameObject.Find("fireBallBase");
        Host.Wait(0.1f);
        Assert.True(shell.GetComponent<Rigidbody2D>().velocity.x > 50f);
        Assert.Contains(ProCamera2D.Instance.CameraTargets, t => t.TargetTransform == shell.transform);
        Host.Wait(0.5f);
        // Within 0.6 seconds of firing, time runs at under half speed and the race controls are
        // hidden.
        Assert.True(Time.timeScale < 0.5f);
        Assert.False(Shown("BottomPn"));
        // A second shell keeps its slow motion and the camera past the first one's five seconds.
        Host.Wait(4f);
        Assert.Null(Host.Tap("BtnSpecialSkill"));
        Host.Wait(0.6f);
        Assert.True(Time.timeScale < 0.5f);
        // After the second shot, neither the driver nor the first shell is still a camera target.
        Assert.DoesNotContain(ProCamera2D.Instance.CameraTargets, t => t.TargetTransform == Player.transform || t.TargetTransform == shell.transform);
        Assert.False(Shown("BottomPn"));
        // Six more seconds end the slow motion: the time scale is back to exactly 1 and the
        // controls return.
        Host.Wait(6f);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Shown("BottomPn"));
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void AHitOnTntBreaksTheCar()
    {
        Level("LV1");
        Assert.Null(Host.Hold("BtnGas"));
        // A hit of only 10 against TNT is enough to break the car and shed all four parts.
        Assert.Null(Host.Hit(GM.Car.name, "TNT", 10f));
        Assert.True(Car.GetIsDeath());
        Assert.False(Part(GM.Car, "Seat").activeSelf);
        Assert.All(new[] { "Bumper", "Door", "Roof", "Spare" }, p => Assert.NotNull(Part(GM.Car, p).GetComponent<Rigidbody2D>()));
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void PauseResumeRestartNextLevelAndBackToTheMaps()
    {
        Level();
        Assert.Null(Host.Tap("BtnPause"));
        Assert.True(GM.pause && Shown("PausePn"));
        Assert.Equal(0f, Time.timeScale);
        Assert.Null(Host.Tap("BtnResume"));
        Host.Wait(0.5f);
        Assert.False(GM.pause || Shown("PausePn"));
        Assert.Equal(1f, Time.timeScale);
        Assert.Null(Host.Tap("BtnPause"));
        LevelManager before = LevelManager.Instance;
        Assert.Null(Host.Tap("BtnRestart"));
        Host.Wait(0.5f);
        // Restart reloads the scene, so a new LevelManager replaces the old one, and the pause is
        // cleared with time back at 1.
        Assert.NotSame(before, LevelManager.Instance);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(GM.pause);

        MapsInfoScriptObjectAble[] maps = LoadFromResources.instance.GetAllMaps();
        // With the first map as current and the second marked as bought, BtnNext must move to LV1
        // and make maps[1] the current map.
        LogicManager.instance.CurrrentMap = maps[0];
        maps[1].IsBuyed = true;
        Assert.Null(Host.Hold("BtnGas"));
        Assert.Null(Host.Exit(Player.name, "OUTCAR"));
        // Once the driver is out of the car, BtnEndNow brings up the finish without waiting for
        // the countdown.
        Assert.Null(Host.Tap("BtnEndNow"));
        Host.Wait(0.5f);
        Assert.True(Shown("RaceFinish"));
        Assert.Null(Host.Tap("BtnRestartFinish"));
        Host.Wait(0.5f);
        Assert.False(Shown("RaceFinish"));
        Assert.Equal(GameState.ready, GM.gameState);
        // EndGame is called directly after the restart to reach the finish panel and its
        // next-level button.
        GM.EndGame();
        Host.Wait(0.5f);
        Assert.Null(Host.Tap("BtnNext"));
        Host.Wait(0.5f);
        Assert.Equal("LV1", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        Assert.Same(maps[1], LogicManager.instance.CurrrentMap);
        Skip();
        Assert.Null(Host.Tap("BtnPause"));
        Assert.Null(Host.Tap("BtnMaps"));
        Host.Wait(0.5f);
        Assert.Equal("SelectMap", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void TheWallSettingsTakeTheBridgeWallOffAndTiltTheBridge()
    {
        Level();
        Assert.Null(Host.Tap("BtnFixWall"));
        Host.Wait(0.3f);
        Assert.True(Shown("FixWallPn") && Shown("CheckMark"));
        Assert.Null(Host.Tap("ToggleWall"));
        Assert.False(Shown("Wall"));
        // The default of 1 passed here makes the test fail if the toggle never wrote the key.
        Assert.Equal(0, PlayerPrefs.GetInt("ishaswall", 1));
        Assert.False(Host.Find<UnityEngine.UI.Image>("CheckMark").enabled);
        Assert.Null(Host.Tap("SliderWall"));
        // Tapping the slider stores 5 under RateBigWall, and the bridge must then be tilted 6.5
        // degrees, compared to two decimal places.
        Assert.Equal(5f, PlayerPrefs.GetFloat("RateBigWall"));
        Assert.Equal(6.5f, Host.Find("Bridge").transform.eulerAngles.z, 2);
        Assert.Null(Host.Tap("BtnFixWallX"));
        Host.Wait(0.5f);
        Assert.False(Shown("FixWallPn"));
        // The choice outlives a scene reload: the wall stays off.
        GM.LoadCurrentScene();
        Host.Wait(0.5f);
        Assert.False(Shown("Wall"));
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void TheLevelShopChangesTheCarAndTheDriversSkinAtOnce()
    {
        Level();
        // 10000 gold covers both purchases: the buggy takes 2500 (leaving 7500) and the racer skin
        // 1500 (leaving 6000).
        Economy.instance.money = 10000;
        Assert.Null(Host.Tap("BtnShop"));
        Host.Wait(0.3f);
        Assert.True(Shown("ShopPn") && !Shown("HomePn"));
        Assert.Null(Host.Tap("BtnCar2_Buggy"));
        Assert.Null(Host.Tap("BtnBuyCar"));
        Host.Wait(0.1f);
        Assert.Equal("Car2_Buggy", Car.MyCarInfo.name);
        Assert.Equal(7500, Economy.instance.money);
        Assert.Null(Host.Tap("BtnOutfit"));
        Assert.Null(Host.Tap("BtnSkin2_Racer"));
        Assert.Null(Host.Tap("BtnBuySkin"));
        PlayerSkinsObjectsAble racer = LoadFromResources.instance.GetAllSkins().First(s => s.name == "Skin2_Racer");
        Assert.True(racer.Isbuyed && racer.Equiped);
        // The racer skin turns the head white at once, where the classic skin drew it black.
        Assert.Equal(Color.white, Part(Player, "Head").GetComponent<SpriteRenderer>().color);
        Assert.Equal(6000, Economy.instance.money);
        Assert.Null(Host.Tap("BtnShopBack"));
        Host.Wait(0.5f);
        Assert.True(!Shown("ShopPn") && Shown("HomePn"));
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void TheMapCanBeBoughtDuringAFreeTrialWithEnoughGold()
    {
        Host.Start();
        Assert.Null(Host.Tap("BtnPlay"));
        Host.Wait(0.5f);
        Assert.Null(Host.Tap("BtnMap#2"));
        // The rewarded video must be ready before BtnFreeTrial is tapped for the trial to start.
        AdsStandIn.SetRewardedReady(true);
        Assert.Null(Host.Tap("BtnFreeTrial"));
        Host.Wait(1f);
        Assert.Equal("LV1", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        Assert.True(LogicManager.instance.isFreeTrial && Shown("BtnSkip"));
        Assert.Null(Host.Tap("BtnSkip"));
        Host.Wait(0.5f);
        // The first purchase of the 5,000 map fails for lack of gold and keeps the trial panel.
        // With 6000 gold the second purchase succeeds, ends the trial and leaves 1000.
        Assert.Equal("5,000", Host.Find<UnityEngine.UI.Text>("TxtMapPrice").text);
        Assert.Null(Host.Tap("BtnBuyMap"));
        Host.Wait(0.5f);
        Assert.True(Shown("BGNotEnough") && Shown("FreeTrialPn"));
        MapsInfoScriptObjectAble map = LogicManager.instance.CurrrentMap;
        Assert.False(map.IsBuyed);
        Economy.instance.money = 6000;
        Assert.Null(Host.Tap("BtnBuyMap"));
        Host.Wait(0.5f);
        Assert.True(map.IsBuyed && !LogicManager.instance.isFreeTrial);
        Assert.Equal(1000, Economy.instance.money);
        Assert.False(Shown("FreeTrialPn"));
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void Level0GoalPaysByDistanceBand()
    {
        Host.Start("LV0");
        LogicManager.instance.CurrrentMap = LoadFromResources.instance.GetAllMaps()[0];
        var goals = new GameObject("Goals").AddComponent<Level0GoalManager>();
        goals.goal = new LevelGoal { Stats = new Stats() };
        // The goal manager is built by hand on a new object, with one engine step before the first
        // GetGoal call.
        EngineHost.Step();
        (float distance, GoalProgress progress, int reward)[] bands =
        {
            (40f, GoalProgress.failed, 0), (75f, GoalProgress.failed, 0), (100f, GoalProgress.completed, 500),
            (75f, GoalProgress.completed, 500), (149f, GoalProgress.completed, 500), (150f, GoalProgress.completed, 1000),
            (250f, GoalProgress.completed, 2000), (10f, GoalProgress.failed, 2000)
        };
        // The rows run in order against one manager, so each row depends on the ones before it. 75
        // fails before 100 is reached but completes after, and the 2000 reward is kept when 10
        // fails.
        foreach (var band in bands)
        {
            LevelGoal goal = goals.GetGoal(new RaceStats { maxDistance = band.distance });
            Assert.Equal((band.progress, band.reward), (goal.progress, goal.Stats.numStats));
        }
    }

    [Fact]
    public void CarBreaksByDamageTier()
    {
        Host.Start("LV0");
        GameObject prefab = Resources.Load<GameObject>("Car/CarPrebs/Jeep");
        (float force, string shed)[] tiers = { (99f, "Bumper"), (100f, "Bumper Door Spare"), (249f, "Bumper Door Spare"), (250f, "Bumper Door Roof Spare") };
        // Each tier uses a new copy of the Jeep, stepped once, so nothing shed under one force
        // carries into the next. The limits are inclusive: 99 sheds only the bumper, 100 adds the
        // door and spare, and 250 adds the roof.
        foreach (var tier in tiers)
        {
            GameObject car = Object.Instantiate(prefab);
            EngineHost.Step();
            car.GetComponent<CarbrokenController>().isBroken(Vector2.one, tier.force);
            // A part counts as shed once it has gained a Rigidbody2D. The names are joined in the
            // fixed order bumper, door, roof, spare.
            string shed = string.Join(" ", new[] { "Bumper", "Door", "Roof", "Spare" }
                .Where(p => Part(car, p).GetComponent<Rigidbody2D>() != null));
            Assert.Equal(tier.shed, shed);
        }
    }

    [Fact]
    public void GoldSumsTheStatsRaisedByTheBonusPlusTheGoalReward()
    {
        Host.Start("LV2");
        Host.Wait(0.5f);
        PlayerSkinsObjectsAble ninja = LoadFromResources.instance.GetAllSkins().First(s => s.name == "Skin3_Ninja");
        ninja.Isbuyed = true;
        // Equipping the ninja skin gives the 10 percent car bonus checked below.
        LevelManager.Instance.ResetEquipSkin(ninja);
        LevelGoalManager.instance.goal.progress = GoalProgress.completed;
        LevelGoalManager.instance.goal.Stats.numStats = 300;
        RaceStatsManager.instance.currentRaceStats = new RaceStats { maxDistance = 120f, maxHeight = 10f, airTime = 2f, fracturesCount = 3 };
        RaceStats stats = RaceStatsManager.instance.FinishRace();
        Assert.Equal(10, stats.percentCar);
        // (120 + 20 + 10 + 30) * 1.1 = 198, plus the completed goal's 300, gives 498.
        Assert.Equal(Mathf.RoundToInt((120f + 10f * 2f + 2f * 5f + 3 * 10f) * 1.1f) + 300, stats.totalMoneyEarnfinal);
        LevelGoalManager.instance.goal.progress = GoalProgress.failed;
        // With the goal failed, the same stats give 198: the bonus still applies but no goal
        // reward is added.
        Assert.Equal(198, RaceStatsManager.instance.FinishRace().totalMoneyEarnfinal);
    }
}

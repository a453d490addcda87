// Scene builders of the level scenes LV0-LV2 (the race: LevelManager, GUIManager and its panels, input, camera,
// bridge, goal manager) and the prefabs they and the menu spawn: the car prefabs (resources "Car/CarPrebs/<type>"),
// the stickman drivers, the aim arrow and the pooled shell of the tank. The shared level props come from BuildProps.
using System;
using System.Collections.Generic;
using System.Linq;
using Com.LuisPedroFonseca.ProCamera2D;
using UnityEngine;
using UnityEngine.UI;

public static partial class Host
{
    /// <summary>
    /// Named Ground in BuildPrefabs. The props' walls mask and the driver's grounded mask ask for
    /// that name rather than this number.
    /// </summary>
    const int GroundLayer = 8;
    /// <summary>
    /// Built once in BuildPrefabs and handed to LevelManager in BuildLevel; it is null until
    /// BuildPrefabs has run.
    /// </summary>
    static GameObject arrowPrefab;

    // Traps and goal props of the levels.
    static partial void BuildProps(string scene);

    /// <summary>
    /// Ground is named before the drivers are built, since their grounded mask asks for it by name.
    /// Then come the smoke and sparks every car shares, one registered car per car info, both
    /// drivers, the aim arrow, and the tank shell with its blast.
    /// </summary>
    static partial void BuildPrefabs()
    {
        LayerMask.SetLayerName(GroundLayer, "Ground");
        GameObject smoke = Prefab("Smoke");
        Add<ParticleSystem>(smoke);
        GameObject sparks = Prefab("Sparks");
        Add<CFX_AutoDestructShuriken>(Fx(sparks, false));
        // Each CarsInfoObjectsAble under Car/Carinfo yields one car, registered under
        // Car/CarPrebs/ followed by its VType.
        foreach (CarsInfoObjectsAble info in All<CarsInfoObjectsAble>("Car/Carinfo"))
        {
            EngineHost.RegisterResource("Car/CarPrebs/" + info.VType, Car(info, smoke, sparks));
        }
        // Both drivers are built the same way; only the motor flag, given to PlayerController as
        // isPlayerMotor, differs.
        PlayerPrefab = Stickman("Stickman", false);
        PlayerPrefabMotor = Stickman("StickmanMotor", true);
        arrowPrefab = Prefab("Arrow");
        // Tip is a child of Pivot, placed 3 units along Pivot's local x, so turning Pivot swings
        // Tip round on a radius of 3.
        GameObject pivot = Go("Pivot", arrowPrefab), tip = Go("Tip", pivot);
        tip.transform.localPosition = new Vector3(3f, 0f, 0f);
        Add<ArrowAutoRotate>(arrowPrefab, "Arr", pivot, "Target", tip);
        // The shell and its blast join PoolPrefabs directly, not through Pooled, so they get no
        // by-name lookup.
        GameObject shell = Prefab("fireBallBase");
        Add<Rigidbody2D>(shell);
        Add<CircleCollider2D>(shell);
        Add<BulletCollision>(shell);
        Fx(Go("Flame", shell), true);
        GameObject blast = Prefab("CFX4 Explosion SoftEdge Air");
        Add<CFX_AutoDestructShuriken>(Fx(blast, false), "OnlyDeactivate", true);
        Add<CFX_ShurikenThreadFix>(blast);
        PoolPrefabs.Add(shell);
        PoolPrefabs.Add(blast);
    }

    /// <summary>
    /// A car: body with wheels on wheel joints, seat and walls that hold the driver, the driver's and arrow's
    /// places, the exhaust, the pieces it sheds by damage tier, the sparks of its first wall hit, its OUTCAR trigger
    /// and its special skill.
    /// </summary>
    static GameObject Car(CarsInfoObjectsAble info, GameObject smoke, GameObject sparks)
    {
        GameObject car = Prefab(info.VType.ToString());
        Rigidbody2D body = Add<Rigidbody2D>(car);
        body.mass = 20f;
        Add<PolygonCollider2D>(car);
        GameObject[] wheels = { Go("WheelBack", car), Go("WheelFront", car) };
        // Each wheel gets its own Rigidbody2D. Each WheelJoint2D sits on the car body and connects
        // to one wheel. wheels[0] is the back wheel and wheels[1] the front, the one CrazyMotor
        // receives.
        foreach (GameObject wheel in wheels)
        {
            car.AddComponent<WheelJoint2D>().connectedBody = Add<Rigidbody2D>(wheel);
        }
        foreach (string tag in new[] { "OUTCAR", "CheckOutCar" })
        {
            GameObject trigger = Go(tag, car);
            trigger.tag = tag;
            Add<BoxCollider2D>(trigger).isTrigger = true;
        }
        if (info.isMotor)
        {
            // The motorbike's front wheel gets heavier as it tilts.
            Add<CrazyMotor>(car, "FronWheel", wheels[1]);
        }
        // Each damage tier's list holds a single new child piece named after that tier; ListCpnCar
        // starts as an empty list.
        List<GameObject> Pieces(string name) => new List<GameObject> { Go(name, car) };
        Add<CarbrokenController>(car, "ListCpnCar", new List<Transform>(), "ListObjectNormalDame", Pieces("Bumper"),
            "ListObjectNormalDame1", Pieces("Door"), "ListObjectNormalDame2", Pieces("Roof"), "ListSpecial", Pieces("Spare"));
        Add<WheelJointCarMovement>(car, "centerOfMass", Go("CenterOfMass", car), "TWheels", wheels);
        // _Carbroken receives the car object itself, the one that holds CarbrokenController.
        Add<SimpleCarController>(car, "postionInstantPlayer", Go("DriverPlace", car), "_Carbroken", car,
            "Chair", new[] { Go("Seat", car) }, "wall", new[] { Go("CarWall", car) }, "PositionArrow", Go("ArrowPlace", car),
            "MyCarInfo", info);
        Add<CarParticleController>(car, "ParticleSmokoEffect", smoke, "TransFormParticle", Go("Exhaust", car));
        // Unlike Thing's world positions, these are local offsets from the car: the bonnet point
        // is 1.5 along x and 1 up, the bumper point 2 along x and 0.3 up.
        GameObject bonnet = Go("SparksBonnet", car), bumper = Go("SparksBumper", car);
        bonnet.transform.localPosition = new Vector3(1.5f, 1f, 0f);
        bumper.transform.localPosition = new Vector3(2f, 0.3f, 0f);
        Add<StickmanPlayerParticle>(car, "ListTransformEffect", new[] { bonnet.transform, bumper.transform }, "ParticleEffect", sparks);
        // The tank check comes first, so an info flagged as both tank and special skill gets only
        // TankSpecialSkill. An info with neither flag gets no skill component.
        if (info.isTank)
        {
            GameObject barrel = Go("Barrel", car), muzzle = Go("Muzzle", barrel);
            muzzle.transform.localPosition = new Vector3(2f, 0.5f, 0f);
            // Muzzle sits 2 along and 0.5 above Barrel in local space. TankSpecialSkill gets Jet
            // 2000 and Speed 5000, with the car itself as MyRigi.
            Add<TankSpecialSkill>(car, "PosBullet", barrel, "TargetBullet", muzzle, "Jet", 2000f, "Speed", 5000f, "MyRigi", car);
        }
        else if (info.isHaveSpecialSkill)
        {
            Add<MotorSpecialSkill>(car);
        }
        return car;
    }

    /// <summary>
    /// The driver: a ragdoll root (PlayerController, StickmanPlayer, StickmanPhysicsController with its bones,
    /// skins, pose) and a limb per body part and side, each a body on a hinge with its skin part; hands grip.
    /// </summary>
    static GameObject Stickman(string name, bool motor)
    {
        GameObject p = Prefab(name);
        // The root and every limb are on PlayerLayer and tagged Player, which puts them in the
        // people mask the props use.
        p.layer = PlayerLayer;
        p.tag = "Player";
        // This root body is the hip that every limb's hinge connects to.
        Rigidbody2D hip = Add<Rigidbody2D>(p);
        Add<StickmanPlayer>(p);
        Add<PlayerController>(p, "isPlayerMotor", motor);
        var limbs = new Dictionary<string, GameObject>();
        foreach (PlayerComponentID id in Enum.GetValues(typeof(PlayerComponentID)))
        {
            // Every id at or after UpperArm in the enum's order, except Body, gets an L and an R
            // limb; earlier ids get one limb with no suffix. For UpperArm that gives UpperArmL and
            // UpperArmR.
            bool paired = id >= PlayerComponentID.UpperArm && id != PlayerComponentID.Body;
            foreach (string side in paired ? new[] { "L", "R" } : new[] { "" })
            {
                // The limb name and its dictionary key are the enum name plus the side. Pair and
                // the BodyTop, Neck and Head lookups below use these keys, so any key they name
                // that was not built makes the lookup throw.
                GameObject limb = Go(id + side, p);
                limb.layer = PlayerLayer;
                limb.tag = "Player";
                Add<BoxCollider2D>(limb);
                Add<Rigidbody2D>(limb);
                // Every limb hinges straight to the hip, not to its neighbouring limb.
                Add<HingeJoint2D>(limb).connectedBody = hip;
                Add<StickmanPhysicsLimb>(limb, "spriteRenderer", Add<SpriteRenderer>(limb));
                Add<PlayerSkinsComponent>(limb, "Cpn", id);
                // Both hands, L and R, get the grip scripts. Their grab mask is RocketLayer alone:
                // 1 << 22 = 4194304.
                if (id == PlayerComponentID.Hand)
                {
                    Add<StickmanhandControl>(limb);
                    Add<StickmanHandGrabRocket>(limb, "layers", (LayerMask)(1 << RocketLayer));
                }
                limbs[id + side] = limb;
            }
        }
        GameObject bones = Go("Bones", p);
        Add<SpriteRenderer>(bones);
        // The damage parameters run from a threshold of 50 to a maximum of 500, with a
        // straight-line curve from (0, 0) to (1, 1) and white and red as the two limb colours.
        Add<StickmanPhysicsController>(p, "bones", bones, "groundedLayerMask", (LayerMask)LayerMask.GetMask("Ground"),
            "collisionDamageParameters", new DamageEffectParameters
            {
                minCollisionDamageThreshold = 50f, maxCollisionDamage = 500f, maxDamageColor = Color.red,
                normalLimbColor = Color.white, colorLerpCurve = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 1f))
            });
        Add<StickmanPlayerSkinsController>(p);
        // Pair returns the L limb, then the R limb, of an id. HandAim is a new child given as To.
        GameObject[] Pair(PlayerComponentID id) => new[] { limbs[id + "L"], limbs[id + "R"] };
        Add<StickmanControlRotate>(p, "BodyTop", limbs["BodyTop"], "Neck", limbs["Neck"], "Head", limbs["Head"],
            "H1", Pair(PlayerComponentID.UpperArm), "H2", Pair(PlayerComponentID.LowerArm), "H3", Pair(PlayerComponentID.Hand),
            "L", Pair(PlayerComponentID.UpperLeg), "L2", Pair(PlayerComponentID.LowerLeg), "IT", Pair(PlayerComponentID.Foot),
            "To", Go("HandAim", p));
        return p;
    }

    /// <summary>
    /// Assembles a level scene in order: LevelManager with the prefabs from BuildPrefabs, the
    /// camera, input and stats, the goal manager, the ground and bridge, then the canvas, and last
    /// the scene's props.
    /// </summary>
    static partial void BuildLevel(string scene)
    {
        Add<LevelManager>(Go("LevelManager"), "PlayerPrefab", PlayerPrefab, "PlayerPrefabMotor", PlayerPrefabMotor,
            "ArrowPrefab", arrowPrefab);
        GameObject cam = Go("Main Camera");
        cam.tag = "MainCamera";
        Add<Camera>(cam);
        Add<ProCamera2D>(cam);
        Add<ProCamera2DCinematics>(cam);
        Add<CameraCenimaticController>(cam);
        Add<InputManager>(Go("InputManager"));
        Add<RaceStatsManager>(Go("RaceStatsManager"));
        // A map matches when "LV" plus its ID equals the scene name, so ID 1 matches LV1. With no
        // match, map is null and the ?. chain leaves goalDisplayName null.
        MapsInfoScriptObjectAble map = All<MapsInfoScriptObjectAble>("Maps").FirstOrDefault(m => "LV" + m.ID == scene);
        var goal = new LevelGoal { goalName = scene, goalDisplayName = map?.MapMission.MissionMap.Mission1, Stats = new Stats() };
        GameObject goals = Go("LevelGoal");
        // LV0 and LV1 have their own goal managers; LV2 and any other name get the general
        // LevelGoalManager.
        if (scene == "LV0")
        {
            Add<Level0GoalManager>(goals, "goal", goal);
        }
        else if (scene == "LV1")
        {
            Add<Level1GoalManager>(goals, "goal", goal);
        }
        else
        {
            Add<LevelGoalManager>(goals, "goal", goal);
        }
        // The floor (its top at y 0), where the car and the driver start standing.
        GameObject ground = Go("Ground");
        ground.layer = GroundLayer;
        Add<BoxCollider2D>(ground);
        // The bridge stands at x 40. Its wall child is tagged WALL and its trigger child OUTCAR2,
        // and both are handed to bridgeWall.
        GameObject bridge = Go("Bridge"), wall = Go("Wall", bridge), trigger = Go("BridgeTrigger", bridge);
        bridge.transform.position = new Vector3(40f, 0f, 0f);
        wall.tag = "WALL";
        Add<BoxCollider2D>(wall);
        trigger.tag = "OUTCAR2";
        Add<BoxCollider2D>(trigger).isTrigger = true;
        Add<bridgeWall>(bridge, "_Wall", wall, "Trigger", trigger);
        LevelCanvas();
        BuildProps(scene);
    }

    // A button carrying its own btnHome, as the level's buttons do.
    static Button HomeBtn(string name, GameObject parent, Action<btnHome> click)
    {
        // The btnHome is added to the button's own object and captured, so each click runs the
        // given action on that button's btnHome. For example, BtnPause calls pause(false) on its
        // own btnHome.
        Button b = Btn(name, parent);
        btnHome home = Add<btnHome>(b.gameObject);
        b.onClick.AddListener(() => click(home));
        return b;
    }

    static void LevelCanvas()
    {
        GameObject canvas = Go("Canvas");
        GUIManager gui = Add<GUIManager>(canvas);
        GameObject hud = Go("HUD", canvas);
        Text score = Txt("TxtScore", hud);
        Add<Animator>(score.gameObject);
        Add<CurrentScoreListener>(score.gameObject);
        Add<UIUpdateBestScore>(Txt("TxtBestScore", hud).gameObject);
        GameObject road = Go("RoadMap", hud);
        // Row builds three images under RoadMap. The three rows and the three MissionDone objects
        // line up by index, one per slot.
        Image[] Row(string n) => Enumerable.Range(0, 3).Select(i => Img(n, road)).ToArray();
        Add<roadmapmission>(road, "rds", Row("Road"), "Childoff", Row("MissionOff"), "ChildOn", Row("MissionOn"),
            "anims", Enumerable.Range(0, 3).Select(i => Mark(Go("MissionDone", road))).ToArray());

        GameObject home = Panel("HomePn", canvas);
        HomeBtn("BtnPause", home, h => h.pause(false));
        HomeBtn("BtnShop", home, h => h.SetOffShopPn(true));
        GameObject bottom = Panel("BottomPn", canvas);
        Button gas = Btn("BtnGas", bottom);
        // The btnRunGame on the gas button supplies the two handlers that Holdable receives.
        btnRunGame run = Add<btnRunGame>(gas.gameObject);
        Holdable(gas.gameObject, "gas", run.InputGas, run.OutpuGas);
        Holdable(Btn("BtnAim", bottom).gameObject, "Direc");
        GameObject options = Panel("OptionPn", canvas);
        Button fix = Btn("BtnFixWall", options);
        fix.onClick.AddListener(Add<FixButton>(fix.gameObject).FixWallButtonAction);
        Holdable(Btn("BtnReset", options).gameObject, "Reset");

        GameObject pause = Panel("PausePn", canvas, false);
        HomeBtn("BtnResume", pause, h => h.pause(true));
        HomeBtn("BtnRestart", pause, h => h.reset());
        HomeBtn("BtnMaps", pause, h => h.SelectMap());

        GameObject fixWall = Panel("FixWallPn", canvas, false);
        GameObject toggleGo = Go("ToggleWall", fixWall);
        Toggle toggle = Add<Toggle>(toggleGo);
        ToggleWall toggleWall = Add<ToggleWall>(toggleGo, "m_Toggle", toggle, "CheckMark", Mark(Img("CheckMark", toggleGo)));
        // The tap flips the Toggle first and only then calls ToggleValueChanged, so ToggleWall
        // sees the new isOn.
        OnTap(toggleGo, () =>
        {
            toggle.isOn = !toggle.isOn;
            toggleWall.ToggleValueChanged();
        });
        GameObject sliderGo = Go("SliderWall", fixWall);
        Slider slider = Add<Slider>(sliderGo);
        slider.maxValue = 30f;
        SlideWall slide = Add<SlideWall>(sliderGo);
        OnTap(sliderGo, () =>
        {
            // Each tap adds 5 and wraps at the top: 25 steps to 30, and 30 steps back to minValue.
            // SlideWallAction runs after the value has changed.
            slider.value = slider.value >= slider.maxValue ? slider.minValue : slider.value + 5f;
            slide.SlideWallAction();
        });
        Button closeFix = Btn("BtnFixWallX", fixWall);
        closeFix.onClick.AddListener(Add<ExitbtnFixWall>(closeFix.gameObject).ExitbtnFixWallAction);

        GameObject finish = Panel("RaceFinish", canvas, false);
        GameObject goalGroup = Go("Goal", finish);
        // F builds a text under finish unless another parent is given, as it is for the two goal
        // texts under goalGroup.
        Text F(string name, GameObject parent = null) => Txt(name, parent ?? finish);
        Add<RaceFinishSplash>(finish, "raceFinishedText", F("TxtFinished"), "airTimeStatText", F("LblAirTime"),
            "airTimeValueText", F("TxtAirTime"), "maxHeightStatText", F("LblHeight"), "maxHeightValueText", F("TxtHeight"),
            "maxDistanceStatText", F("LblDistance"), "maxDistanceValueText", F("TxtDistance"),
            "fracturesStatText", F("LblFractures"), "fracturesCountValueText", F("TxtFractures"), "TxtCuxtomBonus", F("TxtBonus"),
            "goalGroup", goalGroup, "Goaltxt", F("TxtGoal", goalGroup), "levelGoalRewardText", F("TxtGoalReward", goalGroup),
            "totalMoneyEarnedText", F("TxtGoldEarned"), "TotalScoreVal", F("TxtTotalScore"), "BestScoreImg", Mark(Img("BestScore", finish)));
        Button restart = Btn("BtnRestartFinish", finish);
        restart.onClick.AddListener(Add<btnRestartInRaceFinish>(restart.gameObject).reset);
        Button x2 = HomeBtn("BtnX2Gold", finish, h => h.X2Gold());
        HomeBtn("BtnNext", finish, h => h.Next());
        HomeBtn("BtnMaps", finish, h => h.SelectMap());

        GameObject shop = Panel("ShopPn", canvas, false);
        GoldBar(shop);
        // UIShopPn is created before its tab buttons because the buttons take its click handlers;
        // With then hands it the buttons and both shop panels.
        UIShopPn tabs = Add<UIShopPn>(shop, "BGImage", shop, "TopName", Img("TopName", shop));
        Button vehicle = Btn("BtnVehicle", shop, tabs.BtnVehicle_Click), outfit = Btn("BtnOutfit", shop, tabs.BtnAvatark_Click);
        HomeBtn("BtnShopBack", shop, h => h.SetOffShopPn(false));
        With(tabs, "BtnVehicle", vehicle.gameObject, "BtnAvatar", outfit.gameObject, "BGCarsPn", CarShop(shop),
            "BGAvatarPn", SkinShop(shop));

        GameObject packs = IapShop(canvas, "PPIap", false);
        Btn("BtnIAPBack", packs, () => gui.setPpIap(false));
        GameObject skillPn = Panel("SpecialSkillPn", canvas, false);
        Button skillBtn = Btn("BtnSpecialSkill", skillPn);
        Add<Animator>(skillBtn.gameObject);
        GameObject circle = Go("ArrowCircle", skillBtn.gameObject);
        Add<Image>(circle);
        Add<Animator>(circle);
        skillBtn.onClick.AddListener(Add<UIBtnSpecialSkill>(skillBtn.gameObject, "ArrowCircle", circle,
            "TxtCoolDown", Txt("TxtCoolDown", skillBtn.gameObject)).SpecialSkill);
        GameObject trial = Panel("FreeTrialPn", canvas, false);
        Add<UIFreeTrailPn>(trial, "TxtPricesMap", Txt("TxtMapPrice", trial));
        HomeBtn("BtnBuyMap", trial, h => h.BuyTrialMap());
        GameObject cup = Mark(Panel("CupAchievement", canvas, false));
        Add<Animator>(cup);
        GameObject notEnough = Panel("BGNotEnough", canvas, false);
        Btn("BtnOpenIAP", notEnough, () => gui.setPpIap(true));
        Btn("BtnNotEnoughX", notEnough, () => gui.SetPn(notEnough, false));
        GameObject popup = Panel("x2Popup", canvas, false);
        UIx2popup x2popup = Add<UIx2popup>(popup, "txtGold", Txt("TxtGold", popup), "txt2Gold", Txt("Txt2Gold", popup));
        Btn("BtnX2Back", popup, x2popup.back_click);
        Btn("BtnX2Watch", popup, x2popup.x2_click);
        GameObject countdown = Panel("CountdownPn", canvas, false);
        Button endNow = Btn("BtnEndNow", countdown);
        endNow.onClick.AddListener(Add<UICountimeEnd>(endNow.gameObject).EndGame);
        // The skip button is built and then deactivated; GUIManager receives its object as
        // BtnSkip.
        Button skip = HomeBtn("BtnSkip", canvas, h => h.Skip());
        skip.gameObject.SetActive(false);

        // GUIManager is wired last, once every panel and button it is given exists.
        With(gui, "HUD", hud, "botomButton", bottom, "PauseSplash", pause, "FixWallSplash", fixWall, "btnHomeSplash", home,
            "OptionSlash", options, "RaceFinish", finish, "ShopPn", shop, "SpeedLine", Img("SpeedLine", canvas, false).gameObject,
            "PPIap", packs, "SpecialSkillLeftSplash", skillPn, "FreeTrialPn", trial, "CupAchievement", cup,
            "BGNotEnough", notEnough, "BtnSkip", skip.gameObject, "x2popup", popup, "Btnx2GoldInRaceFinish", x2.gameObject,
            "BtnResetFinish", restart.gameObject, "RateUs", Panel("RateUs", canvas, false), "CountimeEndGamePn", countdown);
    }
}

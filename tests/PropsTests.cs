/*
 * Plays the props and traps of the LV1 and LV2 scenes without a physics engine. Each test loads a
 * level through Level, reports hits and trigger entries by hand through EngineHost, and advances
 * time with Host.Wait or a single EngineHost.Step. The number passed to Collide works as the hit's
 * strength: the TNT holds at 8 and goes off at 8.1. Results are read from the score listener, the
 * level goal's stats, rigidbody states and the pooled objects that Active finds in the array Level
 * snapshots. Limb finds the driver's body parts by name.
 */
using System.Linq;
using System.Reflection;
using ByTheTale.StateMachine;
using CodeStage.AntiCheat.Detectors;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The level props, traps, effects and small behaviours of LV1 and LV2, with the hits and triggers the
// physics engine would report.
public class PropsTests
{
    // The level as played from the map selection: its map is the current one.
    static void Level(string scene)
    {
        Host.Start();
        // The map whose "LV" + ID equals the scene name becomes the current one, so "LV1" picks
        // the map with ID 1. Single throws if no map or more than one matches.
        LogicManager.instance.CurrrentMap = Resources.LoadAll<MapsInfoScriptObjectAble>("Maps").Single(m => "LV" + m.ID == scene);
        // The snapshot flattens SimplePool's pooledObjects into one array before the scene loads.
        // An object that enters the pool later is not in it, so Active cannot find it.
        pooled = SimplePool.Instance.pooledObjects.SelectMany(p => p).ToArray();
        SceneManager.LoadScene(scene);
        Host.Wait(0.5f);
        // The score is cleared after the wait, so the expected sums count only the test's own
        // hits.
        CurrentScoreListener.numScore = 0;
    }

    static GameObject Go(string name)
    {
        return Host.Find(name);
    }

    static GameObject Limb(string name)
    {
        // First throws when the driver has no transform of that name, so a renamed limb fails the
        // test here.
        return GameManager.Instance.Player.GetComponentsInChildren<Transform>().First(t => t.name == name).gameObject;
    }

    static object Field(object o, string name)
    {
        // If GetField finds no field of that name it gives null, and GetValue then throws.
        return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
    }

    // SimplePool's buffered objects of that name that are out of the pool and showing.
    static GameObject[] Active(string name)
    {
        return pooled.Where(g => g != null && g.name == name && g.activeSelf).ToArray();
    }

    /// <summary>
    /// Filled by Level; calling Active before any Level call throws on the null array.
    /// </summary>
    static GameObject[] pooled;

    static LevelGoal Goal => LevelGoalManager.instance.goal;

    [Fact]
    public void GoalPropsCompleteTheGoalScoreAndMoveTheRoadMap()
    {
        Level("LV1");
        GameObject ball = Go("Ball");
        // The ball starts at 8 to the right, and the goal is expected to halve that to 4.
        ball.GetComponent<Rigidbody2D>().velocity = new Vector2(8, 0);
        // The bullseye and ring hits at 10 are expected to give 300 goal stats and 300 + 100
        // points between them.
        EngineHost.Collide(Limb("Head"), Go("Bullseye"), 10);
        EngineHost.Collide(Limb("Body"), Go("TargetRing"), 10);
        // The road map goes on filling while the game is paused.
        GameManager.Instance.Pause(false);
        Host.Wait(1f);
        Assert.Equal(1f, Object.FindObjectOfType<roadmapmission>().ChildOn[0].fillAmount);
        GameManager.Instance.Pause(true);
        Host.Wait(0.1f);
        Assert.Equal(300, Goal.Stats.numStats);
        Assert.Equal(300 + 100, CurrentScoreListener.numScore);
        Assert.Equal(RigidbodyConstraints2D.FreezeAll, Limb("Head").GetComponent<Rigidbody2D>().constraints);
        Assert.Equal("+ 300", Object.FindObjectOfType<RisingText>().GetComponent<TextMesh>().text);
        Host.Wait(2.2f);
        Assert.Null(Object.FindObjectOfType<RisingText>());
        // The keeper trigger is reported twice but counts once, so the stats go from 300 to 600
        // only.
        EngineHost.TriggerEnter(ball, Go("GoalKeeper"));
        EngineHost.TriggerEnter(ball, Go("GoalKeeper"));
        Host.Wait(0.1f);
        Assert.Equal(GoalProgress.completed, Goal.progress);
        Assert.Equal(600, Goal.Stats.numStats);
        Assert.Equal(4f, ball.GetComponent<Rigidbody2D>().velocity.x, 1);
        Assert.Equal("Goal", Object.FindObjectOfType<RisingText>().GetComponent<TextMesh>().text);
        Assert.Equal(RoadType.Ms1Cpl, Object.FindObjectOfType<roadmapmission>().getRoadType());

        // The basket also counts once: stats become 600 + 500 = 1100, and the score becomes 400 +
        // 300 for the goal + 500 = 1200.
        EngineHost.TriggerEnter(Limb("Head"), Go("Basket"));
        EngineHost.TriggerEnter(Limb("Head"), Go("Basket"));
        Assert.Equal(1100, Goal.Stats.numStats);
        Assert.Equal(400 + 300 + 500, CurrentScoreListener.numScore);

        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void BoxesAwardEachMissionTierOnce()
    {
        Level("LV1");
        GameObject zone = Go("BoxZone");
        Transform[] boxes = zone.GetComponentsInChildren<Transform>().Where(t => t.name == "Box").ToArray();
        // Expected score after each box: two boxes post the first tier (800), four the second
        // (+1500 = 2300), six the third (+3000 = 5300). Odd counts add nothing.
        int[] scores = { 0, 800, 800, 2300, 2300, 5300 };
        for (int i = 0; i < 6; i++)
        {
            EngineHost.TriggerEnter(boxes[i].gameObject, zone);
            Assert.Equal(scores[i], CurrentScoreListener.numScore);
        }
        // A box that enters the zone again is not counted again, and the goal stats equal the
        // score.
        EngineHost.TriggerEnter(boxes[0].gameObject, zone);
        Assert.Equal(5300, CurrentScoreListener.numScore);
        Assert.Equal(5300, Goal.Stats.numStats);
        Assert.Equal(RoadType.Ms3Cpl, Object.FindObjectOfType<roadmapmission>().getRoadType());
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void GuardsFallToAHardFirstHitAndCountMissionTiers()
    {
        Level("LV2");
        EnemyController[] guards = Go("Guards").GetComponentsInChildren<EnemyController>();
        GameObject Part(int i, string name) => guards[i].GetComponentsInChildren<Transform>().First(t => t.name == name).gameObject;
        // Guard 0 takes a soft body hit at 3 first, and the head hit at 10 that follows is
        // expected not to fell it.
        EngineHost.Collide(Limb("Head"), Part(0, "GuardBody"), 3f);
        EngineHost.Collide(Limb("Head"), Part(0, "GuardHead"), 10f);
        Assert.False(guards[0].isdeath);
        // Head hits at 4 fell guards 1 to 4. Four falls give 4 × 30 = 120 stats, and 1200 for each
        // of the first three plus 2500 for the fourth makes 6100 points.
        for (int i = 1; i <= 4; i++)
        {
            EngineHost.Collide(Limb("Head"), Part(i, "GuardHead"), 4f);
        }
        Assert.True(guards[4].isdeath);
        Assert.Equal(RigidbodyType2D.Dynamic, Part(4, "GuardBody").GetComponent<Rigidbody2D>().bodyType);
        Assert.Equal(4 * 30, Goal.Stats.numStats);
        Assert.Equal(3 * 1200 + 2500, CurrentScoreListener.numScore);

        // Guard 4's falling body entering guard 5's Sense fells guard 5. That guard's body stays
        // kinematic, where a guard felled by a hit turns dynamic.
        EngineHost.TriggerEnter(Part(4, "GuardBody"), Part(5, "Sense"));
        Assert.True(guards[5].isdeath);
        Assert.Equal(RigidbodyType2D.Kinematic, Part(5, "GuardBody").GetComponent<Rigidbody2D>().bodyType);
        // Six and then seven down (between the second and third thresholds) each post tier two.
        EngineHost.Collide(Limb("Head"), Part(6, "GuardHead"), 4f);
        EngineHost.Collide(Limb("Head"), Part(7, "GuardHead"), 4f);
        // 6100 + 2 × 2500 = 11100, so the fall through Sense adds nothing to the expected score.
        Assert.Equal(3 * 1200 + 3 * 2500, CurrentScoreListener.numScore);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void ArrowsRocketSharksAndPatrolReactToTheDriver()
    {
        Level("LV2");
        EngineHost.TriggerEnter(Limb("Head"), Go("ArrowTrap"));
        Host.Wait(1.2f);
        GameObject[] arrows = Active("Arrow").Where(a => a.GetComponent<rotateArrow>() != null).ToArray();
        // Only pooled "Arrow" objects that carry a rotateArrow count; the trap is expected to have
        // shot two within 1.2 s.
        Assert.Equal(2, arrows.Length);
        // One has come down on the ground and sticks there; the other hits the driver.
        Assert.Equal(RigidbodyType2D.Static, arrows[0].GetComponent<Rigidbody2D>().bodyType);
        Assert.NotEqual(Vector2.zero, arrows[1].GetComponent<Rigidbody2D>().velocity);
        // The flying arrow hits the body at 5, becomes its child and shows one blood effect.
        EngineHost.Collide(arrows[1], Limb("Body"), 5);
        Assert.Equal(Limb("Body").transform, arrows[1].transform.parent);
        Assert.Single(Active("Blood"));
        Host.Wait(8f);
        // After 8 s the grounded arrow is back out of sight.
        Assert.False(arrows[0].activeSelf);
        // Handed out again, the arrow that stuck in the ground flies, unfaded, as the trap shoots it.
        rotateArrow again = arrows[0].GetComponent<rotateArrow>();
        arrows[0].SetActive(true);
        again.setonStart();
        again.AddforceArrow(Vector2.up * 1000);
        Host.Wait(0.1f);
        Assert.True(arrows[0].GetComponent<Rigidbody2D>().velocity.y > 0);
        // Full alpha after setonStart and a new shot shows the earlier fade does not carry over.
        Assert.Equal(1f, arrows[0].GetComponent<Renderer>().material.color.a);

        GameObject flyer = Go("Flyer");
        EngineHost.TriggerEnter(Limb("Head"), flyer);
        Vector3 at = flyer.transform.position;
        Host.Wait(0.5f);
        // The triggered flyer stays where it was, while its child rigidbody turns dynamic and two
        // explosions show.
        Assert.Equal(at, flyer.transform.position);
        Assert.Equal(RigidbodyType2D.Dynamic, flyer.GetComponentInChildren<Rigidbody2D>().bodyType);
        Assert.Equal(2, Active("Explosion").Length);

        GameObject rocket = Go("Rocket");
        // A hand hit at 2 starts the rocket along its WayPoints with the flame on. It rises above
        // y 2 within half a second and vanishes on touching the ground.
        EngineHost.Collide(Limb("HandL"), rocket, 2);
        Host.Wait(0.5f);
        Assert.True(rocket.GetComponent<WayPoints>().isactive);
        Assert.True(Go("Flame").activeSelf);
        Assert.True(rocket.transform.position.y > 2);
        EngineHost.TriggerEnter(rocket, Go("Ground"));
        Assert.False(rocket.activeSelf);

        SharkMovement shark = Go("Shark").GetComponent<SharkMovement>();
        // The first limb in the water becomes the shark's target after one step, and feet that
        // enter later do not replace it.
        EngineHost.TriggerEnter(Limb("LowerLegL"), Go("Water"));
        EngineHost.Step();
        Assert.Same(Limb("LowerLegL"), shark.Target);
        EngineHost.TriggerEnter(Limb("FootL"), Go("Water"));
        EngineHost.TriggerEnter(Limb("FootR"), Go("Water"));
        Host.Wait(0.1f);
        Assert.Same(Limb("LowerLegL"), shark.Target);
        EngineHost.TriggerEnter(Limb("LowerLegL"), Go("Jaws"));
        // Reaching the jaws stops the search and frees the lower leg by disabling its hinge.
        Assert.False(shark.getCanFinding());
        Assert.False(Limb("LowerLegL").GetComponent<HingeJoint2D>().enabled);
        Assert.Equal(2, ((System.Collections.ICollection)Field(Go("Sharks").GetComponent<SharkController>(), "Sharks")).Count);

        GameObject shell = SimplePool.Instance.GetObjectForType("fireBallBase", true);
        // A pooled fireball that hits the wall at 20 leaves sight and shows one air explosion
        // scaled to 2, 2, 1.
        EngineHost.Collide(shell, Go("CastleWall"), 20);
        Assert.False(shell.activeSelf);
        Assert.Equal(new Vector3(2, 2, 1), Active("CFX4 Explosion SoftEdge Air").Single().transform.localScale);

        // After the motorbike is swapped in and set up by one step, the crazy trigger followed by
        // a 90-degree tilt is expected to set isChanged and a front-wheel gravity scale of 100.
        LevelManager.Instance.SetUpCars(LoadFromResources.instance.GetCarsByName("Car3_Motorbike"));
        EngineHost.Step();
        CrazyMotor crazy = GameManager.Instance.Car.GetComponent<CrazyMotor>();
        EngineHost.TriggerEnter(crazy.gameObject, Go("TriggerCrazy"));
        crazy.transform.rotation = Quaternion.Euler(0, 0, 90);
        EngineHost.Step();
        Assert.True(crazy.isChanged && crazy.FronWheel.gravityScale == 100);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void ForcesAndTntPushAndExplode()
    {
        Level("LV1");
        GameObject box = Go("Box");
        Rigidbody2D rb = box.GetComponent<Rigidbody2D>();
        // The box is made dynamic and placed 3 above the bubble. The wind stay, the jumper stay
        // and a bubble hit at 4 leave it moving up within 0.05 s.
        rb.bodyType = RigidbodyType2D.Dynamic;
        box.transform.position = Go("Bubble").transform.position + Vector3.up * 3;
        EngineHost.TriggerStay(box, Go("Wind"));
        EngineHost.CollideStay(box, Go("Jumper"), 1);
        EngineHost.Collide(box, Go("Bubble"), 4);
        Host.Wait(0.05f);
        Assert.True(rb.velocity.y > 0);
        rb.velocity = Vector2.zero;
        box.transform.rotation = Quaternion.Euler(0, 0, 90);
        // Even with the box turned 90 degrees, the bubble is expected to push it upward.
        EngineHost.Collide(box, Go("Bubble"), 4);
        EngineHost.Step();
        Assert.True(rb.velocity.y > 0);

        EngineHost.Collide(Limb("Head"), Go("Ring"), 3);
        Host.Wait(0.1f);
        Assert.Equal(Color.red, Go("Ring").GetComponent<SpriteRenderer>().color);
        Assert.Equal(Limb("Head").transform, Object.FindObjectOfType<Follow>().target);
        EngineHost.TriggerEnter(Limb("Head"), Go("CameraZone"));
        Assert.Equal(30f, Com.LuisPedroFonseca.ProCamera2D.ProCamera2D.Instance.ScreenSize);
        EngineHost.TriggerEnter(Limb("Head"), Go("Gloves"));
        Assert.True(Go("Glove").GetComponent<Animator>().GetBool("KnockOut"));
        EngineHost.Collide(Limb("Head"), Go("Spikes"), 1);
        Assert.Single(Active("Blood"));

        // The level's barrier is a falling one: it has come down on the ground.
        Assert.Equal(0f, Go("Barrier").transform.position.y);
        Host.Wait(2.5f);
        GameObject barrier = Go("BarrierBlack");
        Assert.True(barrier.GetComponent<BarrierBlack>().isUp);
        Rigidbody2D driver = GameManager.Instance.Player.GetComponent<Rigidbody2D>();
        // The driver is placed 2 left of and 2 above the barrier. The hit stops it at once, and
        // one step later it moves left, away from the barrier, at more than 1.
        driver.transform.position = barrier.transform.position + new Vector3(-2, 2);
        EngineHost.Collide(Limb("Body"), barrier, 4);
        Assert.True(driver.velocity == Vector2.zero);
        EngineHost.Step();
        Assert.True(driver.velocity.x < -1);

        GameObject tnt = Go("TNT");
        // A head hit of only 0.1 sets this TNT off, where a box needs more than 8. The TNT shows
        // its effector at radius 6, one explosion and its sound, and is destroyed within 0.6 s.
        EngineHost.Collide(Limb("Head"), tnt, 0.1f);
        EngineHost.Step();
        Assert.True(tnt.GetComponent<PointEffector2D>().enabled);
        Assert.Equal(6f, tnt.GetComponent<CircleCollider2D>().radius);
        Assert.Single(Active("Explosion"));
        Assert.Contains("explosion", SoundManager.Played);
        Host.Wait(0.6f);
        Assert.True(tnt == null);

        // The spikes throw a box that hits them from the side away from them.
        box.transform.position = Go("Spikes").transform.position + new Vector3(-2, 1);
        rb.velocity = Vector2.zero;
        EngineHost.Collide(box, Go("Spikes"), 1);
        EngineHost.Step();
        Assert.True(rb.velocity.x < 0);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void TntGoesOffAboveItsDamageAndTheTimerAfterItsFuse()
    {
        Level("LV1");
        GameObject tnt = Go("TNT"), timer = Go("TNTTimer"), box = Go("Box");
        // Hits at 8 and 20 are not enough to set off the TNT and the timer; hits at 8.1 and 20.1
        // are.
        EngineHost.Collide(box, tnt, 8f);
        EngineHost.Collide(box, timer, 20f);
        Host.Wait(0.5f);
        Assert.False(tnt.GetComponent<PointEffector2D>().enabled);
        Assert.False(timer.GetComponent<PointEffector2D>().enabled);
        EngineHost.Collide(box, tnt, 8.1f);
        EngineHost.Collide(box, timer, 20.1f);
        // The plain TNT is gone by 2.9 s. The timer's effector turns on only between 2.9 and 3.1 s
        // after its hit, and the timer is gone 0.6 s after that.
        Host.Wait(2.9f);
        Assert.True(tnt == null);
        Assert.False(timer.GetComponent<PointEffector2D>().enabled);
        Host.Wait(0.2f);
        Assert.True(timer.GetComponent<PointEffector2D>().enabled);
        Host.Wait(0.6f);
        Assert.True(timer == null);
    }

    [Fact]
    public void WaterSplashesOncePerQuarterSecond()
    {
        Level("LV2");
        GameObject water = Go("Water"), foot = Limb("FootL");
        EngineHost.TriggerEnter(foot, water);
        // A second entry at once makes no new splash, while one after 0.3 s does. All three
        // entries are still expected in getTarget.
        EngineHost.TriggerEnter(foot, water);
        Assert.Single(Active("bongbongwater"));
        Host.Wait(0.3f);
        EngineHost.TriggerEnter(foot, water);
        Assert.Equal(2, Active("bongbongwater").Length);
        Assert.Equal(3, water.GetComponent<Water2DController>().getTarget().Count);
    }

    [Fact]
    public void PoolsHandOutAndTakeBackEffectsAndSounds()
    {
        Level("LV1");
        SimplePool pool = SimplePool.Instance;
        // With the flag true, twenty Blood objects are handed out and the twenty-first request
        // gives null. An unknown type requested with false gives null too.
        GameObject[] blood = Enumerable.Range(0, 21).Select(i => pool.GetObjectForType("Blood", true)).ToArray();
        Assert.Null(blood[20]);
        Assert.Null(pool.GetObjectForType("Nothing", false));
        // With false a new Blood is made. Once pooled, it is the next one handed out with true,
        // and blood[0] is handed out next after it goes back.
        GameObject fresh = pool.GetObjectForType("Blood", false);
        pool.PoolObject(fresh);
        Assert.Same(fresh, pool.GetObjectForType("Blood", true));
        pool.PoolObject(blood[0]);
        Assert.Same(blood[0], pool.GetObjectForType("Blood", true));
        Host.Wait(2.6f);
        // Handed-out blood returns to the pool by itself within 2.6 s.
        Assert.False(blood[1].activeSelf);

        EffectsManager fx = EffectsManager.instance;
        SoundPlayerInstance scream = fx.PlaySoundOnce("scream_0", new SoundPlaySettings());
        Assert.True(scream.gameObject.activeSelf);
        // A second request for the same sound, with 0.5 as its last argument, gives null while the
        // first plays. After 1.6 s the first player is back and is handed out again.
        Assert.Null(fx.PlaySoundOnce("scream_0", new SoundPlaySettings(), 0.5f));
        Host.Wait(1.6f);
        Assert.False(scream.gameObject.activeSelf);
        Assert.Same(scream, fx.PlaySoundOnce("scream_0", new SoundPlaySettings()));
        SoundPlayerInstance music = fx.PlaySoundLoop("background-music", new SoundPlaySettings());
        fx.StopSoundLoop("background-music");
        Assert.False(music.audioSource.isPlaying);
        // A player instantiated directly, not handed out by the pool, is destroyed within one step
        // of Push.
        SoundPlayerInstance stray = Object.Instantiate(fx.soundInstnacePrefab);
        stray.Push();
        EngineHost.Step();
        Assert.True(stray == null);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void SoundsWaitTheirDelayAndTheMenuPlaysOnlyShopSounds()
    {
        Level("LV1");
        // The crash sound is refused right after the level loads and allowed 0.6 s later.
        Assert.Null(EffectsManager.instance.PlaySoundOnce("crash", new SoundPlaySettings()));
        Host.Wait(0.6f);
        Assert.NotNull(EffectsManager.instance.PlaySoundOnce("crash", new SoundPlaySettings()));
        EngineHost.SceneBuilder = null;
        EngineHost.SetScenes("Menu");
        SceneManager.LoadScene("Menu");
        Host.Wait(2f);
        // In the Menu scene a crash sound is refused.
        Assert.Null(EffectsManager.instance.PlaySoundOnce("crash-1", new SoundPlaySettings()));
    }

    [Fact]
    public void SlowMotionEasesInHoldsAndEasesOut()
    {
        Level("LV1");
        ParticleSystem ringFire = Go("RingFire").GetComponent<ParticleSystem>();
        Assert.True(ringFire.isPlaying);
        SlowmotionManager slow = SlowmotionManager.instance;
        // The first request eases towards a time scale of 0.25. A quarter second in, the scale
        // lies between 0.5 and 0.75; the linear midpoint from 1 would be 0.625.
        slow.CreateSlowmotion(new SlowmotionManager.SlowmotionParams(0.25f, 0.5f, 1f, 0.5f));
        // The second request arrives while the first runs. The state is back to none 2.35 s in, so
        // the second request's 9 s hold is not expected to take over.
        slow.CreateSlowmotion(new SlowmotionManager.SlowmotionParams(0.5f, 0f, 9f, 0f));
        Host.Wait(0.25f);
        Assert.Equal(SlowmotionManager.SlowmotionState.transitionIn, slow.state);
        Assert.InRange(Time.timeScale, 0.5f, 0.75f);
        Host.Wait(0.5f);
        Assert.Equal(SlowmotionManager.SlowmotionState.duration, slow.state);
        Assert.Equal(0.25f, Time.timeScale);
        // 0.005 matches 0.02 × 0.25.
        Assert.Equal(0.005f, Time.fixedDeltaTime, 4);
        Assert.False(ringFire.isPlaying); // stepped by hand in real time (Simulate) below half speed
        Host.Wait(1.6f);
        Assert.Equal(SlowmotionManager.SlowmotionState.none, slow.state);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void EffectsAnimateFadeAndExpire()
    {
        Level("LV1");
        int ran = 0;
        // With 3 the action runs on the third frame: it has not run after two frame times and has
        // run once after one more step.
        CoroutineManager.instance.RunAction(() => ran++, 3L);
        Host.Wait(2 * EngineHost.FrameTime);
        Assert.Equal(0, ran);
        EngineHost.Step();
        Assert.Equal(1, ran);

        GameObject panel = Host.Go("Panel");
        Host.Add<CanvasRenderer>(panel);
        // A fade from 1 to 0 over 0.25 s leaves alpha at 0 after 0.3 s and the panel deactivated.
        UIFader.instance.Fade(new FadeSettings { fadeGroupRoot = panel, startAlpha = 1, endAlpha = 0, fadeTime = 0.25f });
        Host.Wait(0.3f);
        Assert.Equal(0f, panel.GetComponent<CanvasRenderer>().GetAlpha());
        Assert.False(panel.activeSelf);
        // FadeNative fades a graphic in through its renderer; its colour keeps its own alpha.
        Image shown = Host.Img("Shown", Host.Go("Panel2"));
        UIFader.instance.FadeNative(shown.transform.parent.gameObject, 0f, 1f, 0.25f, true);
        Host.Wait(0.3f);
        Assert.Equal(1f, shown.color.a * shown.canvasRenderer.GetAlpha());

        Host.Wait(3f);
        Image hint = Go("Hint").GetComponent<Image>();
        Assert.Equal(0f, hint.color.a, 2);
        Assert.Equal(1f, hint.material.color.a); // the UI material that Images share stays as it was
        Assert.NotEqual(0f, Go("Ring").transform.localEulerAngles.z);
        Assert.NotEqual(0f, Go("Bubble").transform.eulerAngles.z);
        ParticleSystem sparkles = Go("Sparkles").GetComponent<ParticleSystem>();
        // One step of Sparkles moves a particle at x 100 to the right.
        sparkles.SetParticles(new[] { new ParticleSystem.Particle { position = new Vector3(100, 14, 0) } }, 1);
        EngineHost.Step();
        var p = new ParticleSystem.Particle[1];
        sparkles.GetParticles(p);
        Assert.True(p[0].position.x > 100);
        // Each system gets two particles, and dx gives the expected direction of the first one's
        // move: GoalDust to the left, the other two to the right.
        foreach ((string name, float dx) in new[] { ("GoalDust", -1f), ("TargetSparks", 1f), ("Swirl", 1f) })
        {
            ParticleSystem ps = Go(name).GetComponent<ParticleSystem>();
            ps.SetParticles(new[] { new ParticleSystem.Particle { position = new Vector3(100, 14, 0) },
                new ParticleSystem.Particle { position = new Vector3(140, 20, 0) } }, 2);
            EngineHost.Step();
            ps.GetParticles(p);
            Assert.True((p[0].position.x - 100) * dx > 0, name);
        }
        // A full system: its last particle has none after it to follow.
        ParticleSystem swirl = Go("Swirl").GetComponent<ParticleSystem>();
        ParticleSystem.MainModule main = swirl.main;
        main.maxParticles = 2;
        swirl.SetParticles(new[] { new ParticleSystem.Particle { position = new Vector3(100, 14, 0) },
            new ParticleSystem.Particle { position = new Vector3(140, 20, 0) } }, 2);
        EngineHost.Step();
        var two = new ParticleSystem.Particle[2];
        swirl.GetParticles(two);
        Assert.Equal(new Vector3(140, 20, 0), two[1].position);

        // The fire that a ring hit starts is destroyed within 5.1 s.
        EngineHost.Collide(Limb("Head"), Go("Ring"), 3);
        GameObject fire = Object.FindObjectOfType<Follow>().gameObject;
        Host.Wait(5.1f);
        Assert.True(fire == null);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void RobotAndSharkIdleWanderAndTurnFromWalls()
    {
        Level("LV2");
        ExampleCharacter robot = Go("Robot").GetComponent<ExampleCharacter>();
        SharkCharator shark = Go("IdleShark").GetComponent<SharkCharator>();
        Assert.True(robot.IsCurrentState<ExampleCharacterIdle>() && shark.IsCurrentState<SharkIdle>());
        // Both start idle and wander after 2.1 s, with the shark kept at z 1.
        Host.Wait(2.1f);
        Assert.True(robot.IsCurrentState<ExampleCharacterWander>() && shark.IsCurrentState<SharkWander>());
        Assert.Equal(1f, shark.transform.position.z);
        robot.transform.rotation = Quaternion.identity;
        // From no rotation, a contact with a backward normal turns the robot to face back. It then
        // covers about 1 unit that way in one second.
        robot.SendMessage("OnCollisionEnter", new Collision { contacts = new[] { new ContactPoint { normal = Vector3.back } } });
        Assert.True(Vector3.Distance(Vector3.back, robot.transform.forward) < 0.01f);
        Vector3 at = robot.transform.position;
        Host.Wait(1f);
        Assert.True(Vector3.Distance(at + Vector3.back, robot.transform.position) < 0.05f);
        Host.Wait(2.5f);
        // 2.5 s later the shark is idle again while the robot still wanders; the robot idles one
        // second after that.
        Assert.True(shark.IsCurrentState<SharkIdle>() && robot.IsCurrentState<ExampleCharacterWander>());
        Host.Wait(1f);
        Assert.True(robot.IsCurrentState<ExampleCharacterIdle>());
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void AntiCheatDetectionMarksTheCheater()
    {
        Level("LV2");
        AntiCheat guard = Go("AntiCheat").GetComponent<AntiCheat>();
        // Field reads the non-public CheaterDetected flag, which FireDetection is expected to set.
        Assert.False((bool)Field(guard, "CheaterDetected"));
        ObscuredCheatingDetector.FireDetection();
        Assert.True((bool)Field(guard, "CheaterDetected"));
    }

    [Fact]
    public void FpsDisplayDrawsTheFrameTime()
    {
        Level("LV2");
        Host.Wait(4f);
        // One label is drawn after 4 s; 16.7 ms is 1000 / 60, a frame time of 1/60 s.
        Assert.Equal(new[] { "16.7 ms (60 fps)" }, GUI.drawnLabels);
        Assert.Empty(EngineHost.Exceptions);
    }
}

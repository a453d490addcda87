// Scene content of the level props: LV1 (Box Yard) holds the goal props of the yard, the forces and the
// TNT; LV2 (Castle Wall) the guards of its mission, the arrow trap, the sharks' water, the rocket and the small
// behaviours. Also the prefabs SimplePool hands out by name and the Resources the props load (EffectsManager's sounds).
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;

public static partial class Host
{
    // Layers of the project settings the props use (walls and ground are Default and Ground).
    public const int PlayerLayer = 9, GuardLayer = 20, ObjectLayer = 21, RocketLayer = 22, PlayerOutCarLayer = 23;
    // What sets the props off: the driver (tagged Player, on Player, and PlayerOutCar once thrown), the walls.
    static LayerMask people, walls;
    /// <summary>
    /// These prefabs are made by BuildPropPrefabs and handed to BoxYard's props. They stay null
    /// until BuildPropPrefabs has run, so it has to run before BuildProps for the props to receive
    /// real objects.
    /// </summary>
    static GameObject point, ringFire, bodyFire;

    /// <summary>
    /// Names the extra layers and builds the two masks first, because the pooled arrow below
    /// already takes walls and people; then come the pooled effects, the sound resources and the
    /// three prefabs kept in the fields above.
    /// </summary>
    static partial void BuildPropPrefabs()
    {
        string[] layers = { "Player", "Enemy", "Object", "Rocket", "PlayerOutCar" };
        int[] numbers = { PlayerLayer, GuardLayer, ObjectLayer, RocketLayer, PlayerOutCarLayer };
        for (int i = 0; i < layers.Length; i++)
        {
            LayerMask.SetLayerName(numbers[i], layers[i]);
        }
        // Each layer is one bit: 1 << 9 is 512 and 1 << 23 is 8388608, so people holds 8389120,
        // covering Player and PlayerOutCar alike.
        people = 1 << PlayerLayer | 1 << PlayerOutCarLayer;
        // Ground is asked for by name here, the name BuildPrefabs gives GroundLayer, so that
        // naming has to have happened for Ground to be part of walls.
        walls = LayerMask.GetMask("Default", "Ground");

        // Both are one-shot systems (loop false), entered in PoolPrefabs by Pooled; GameRoot hands
        // that list to SimplePool with a buffer of 20 each.
        Add<EffectDestroy>(Fx(Pooled("Explosion"), false), "OnlyDeactivate", true);
        Add<CFX_AutoDestructShuriken>(Fx(Pooled("Blood"), false), "OnlyDeactivate", true);
        GameObject arrow = Pooled("Arrow");
        Body(arrow);
        Add<BoxCollider2D>(arrow);
        Add<SpriteRenderer>(arrow);
        Go("Tip", arrow, false);
        // The arrow gets three masks: walls, objects plus guards (1 << 21 | 1 << 20 = 3145728),
        // and people. The cast keeps the boxed value a LayerMask instead of an int.
        Add<rotateArrow>(arrow, "_LayerColl", walls, "_LayerObject", (LayerMask)(1 << ObjectLayer | 1 << GuardLayer), "_layerpeople", people);
        Add<DisableOntime>(Fx(Go("Drops", Pooled("bongbongwater")), false));

        // EffectsManager's pooled sound player and the clips its callers name (1 s each).
        GameObject sound = Prefab("SoundInstance");
        Add<SoundPlayerInstance>(sound, "audioSource", Add<AudioSource>(sound));
        EngineHost.RegisterResource("SoundsManagement/SoundInstance", sound);
        foreach (string clip in new[] { "crash", "crash-1", "background-music", "scream_0", "scream_2", "scream_3", "9928",
            "9929", "9930", "9931", "9932", "9937", "9938", "9939", "9940" })
        {
            // A clip is only registered when Resources.Load finds nothing at Sounds/<name>, so a
            // real asset of that name is used in its place.
            if (Resources.Load<AudioClip>("Sounds/" + clip) == null)
            {
                EngineHost.RegisterResource("Sounds/" + clip, AudioClip.Create(clip, 44100, 1, 44100, false));
            }
        }

        point = Prefab("Point");
        Add<MeshRenderer>(point);
        Add<RisingText>(point);
        ringFire = Fx(Prefab("RingFire"), true);
        Add<UnscaledTimeParticle>(ringFire);
        bodyFire = Fx(Prefab("BodyFire"), true);
        Add<Follow>(bodyFire, "offset", Vector3.up);
        Add<DestroyOntime>(bodyFire, "timeDestroy", 5f);
    }

    /// <summary>
    /// Only LV1 and LV2 get props; any other scene name, LV0 included, falls through and builds
    /// none. BuildLevel calls this after the canvas, so the props come last.
    /// </summary>
    static partial void BuildProps(string scene)
    {
        if (scene == "LV1")
        {
            BoxYard();
        }
        else if (scene == "LV2")
        {
            CastleWall();
        }
    }

    static void BoxYard()
    {
        GameObject zone = Thing("BoxZone", null, 60, 0, 0, Shape<BoxCollider2D>(true));
        Add<Ro>(zone, "Num1", 2, "Num2", 4, "Num3", 6, "Point", point);
        // Six kinematic boxes on ObjectLayer at y 4, spaced 1.5 apart: x runs 56, 57.5, 59, 60.5,
        // 62, 63.5 around the zone's 60.
        for (int i = 0; i < 6; i++)
        {
            Body(Thing("Box", zone, 56 + i * 1.5f, 4, ObjectLayer, Shape<BoxCollider2D>()), RigidbodyType2D.Kinematic);
        }
        Mark(zone, go => go.GetComponent<Ro>() is Ro ro && (int)Field(ro, "CountBox") > 0);

        GameObject ball = Thing("Ball", null, 90, 2, ObjectLayer, Shape<CircleCollider2D>(), "Ball");
        Body(ball);
        Add<FootBall>(ball, "_LayerMask", people, "Gravity", 1f, "Dame", 5000f);
        // Field returns null for a null target or an unknown field name, and null is true is
        // false, so those cases read as not checked instead of throwing.
        Mark(Add<GoalKeeper>(Thing("GoalKeeper", null, 110, 2, 0, Shape<BoxCollider2D>(true)), "Rate", 2f, "Point", point, "Score", 300)
            .gameObject, go => Field(go.GetComponent<GoalKeeper>(), "isChecked") is true);
        GameObject basket = Thing("Basket", null, 130, 12, 0, Shape<BoxCollider2D>(true));
        Mark(Add<basketball>(basket, "numStar", 500).gameObject, go => Field(go.GetComponent<basketball>(), "isGoal") is true);
        GameObject target = Thing("Target", null, 150, 6);
        Add<TargetScript>(target, "road", RoadType.Ms1Cpl);
        // isTargeted is read directly, not through Field, so this predicate needs a TargetScript
        // on the object.
        Mark(target, go => go.GetComponent<TargetScript>().isTargeted);
        // Each tuple gives a ring's name, score and height: the Bullseye, worth 300, sits at the
        // target's own y of 6, and the outer ring, worth 100, sits two units above it.
        foreach ((string name, int score, float y) in new[] { ("Bullseye", 300, 6f), ("TargetRing", 100, 8f) })
        {
            GameObject ring = Thing(name, target, 150, y, 0, Shape<BoxCollider2D>());
            Body(ring, RigidbodyType2D.Kinematic);
            Add<HingeJoint2D>(ring);
            Add<TargetChildScript>(ring, "Score", score, "point", point, "_LayerCollision", people);
        }
        Effect<particleAttractorSpherical>("Sparkles", 130, 14, "target", basket.transform);
        Effect<particleAttractorMove>("GoalDust", 110, 1, "target", ball.transform);
        Effect<particleAttractorLinear>("TargetSparks", 150, 9, "target", target.transform);

        GameObject jumper = Thing("Jumper", null, 30, 0, 0, Shape<BoxCollider2D>());
        // The Jumper collides with people or objects: 8389120 | 2097152 gives 10486272. Its target
        // sits 10 units to the right of the jumper and 10 units above it.
        Add<Jumper>(jumper, "Target", Thing("JumpTarget", jumper, 40, 10).transform, "JumpPlatformBoots", 50f, "LayerCollison",
            (LayerMask)(people | 1 << ObjectLayer));
        Add<windsScript>(Thing("Wind", null, 45, 5, 0, Shape<BoxCollider2D>(true)), "MyDirec", windsScript.Direction.up, "speed", 30f);
        Add<AutoRotate>(Add<bubbleScript>(Thing("Bubble", null, 75, 8, 0, Shape<CircleCollider2D>())).gameObject, "zspeed", 45f);
        GameObject gate = Thing("Gate", null, 100, 0);
        GameObject barrier = Thing("BarrierBlack", gate, 100, -3, 0, Shape<BoxCollider2D>());
        Body(barrier, RigidbodyType2D.Kinematic);
        Add<BarrierBlack>(barrier, "pos1", Thing("BarrierTop", gate, 100, 1).transform, "LayersSpecial", people);
        Add<Barrier>(Thing("Barrier", null, 120, 1, 0, Shape<BoxCollider2D>()), "isPhysic", true);
        // The ring is a circle trigger at (140, 10). Its two particle points sit two units above
        // and below its centre, and it takes the looping RingFire and BodyFire prefabs from
        // BuildPropPrefabs.
        GameObject fireRing = Thing("Ring", null, 140, 10, 0, Shape<CircleCollider2D>(true));
        Add<SpriteRenderer>(fireRing);
        Add<ringScript>(fireRing, "StartColor", Color.yellow, "EndColor", Color.red, "isFire", true, "ListTransPrefParticle",
            new[] { Thing("FireTop", fireRing, 140, 12), Thing("FireBottom", fireRing, 140, 8) }, "PrefParticle", ringFire,
            "PrefLuaQuanhnguoi", bodyFire, "Layer", people);
        Add<rotation>(fireRing, "zRotation", 1f);
        Effect<particleAttractorSelf>("Swirl", 140, 10);
        GameObject gloves = Thing("Gloves", null, 160, 2, 0, Shape<BoxCollider2D>(true));
        Add<Animator>(Thing("Glove", gloves, 160, 2));
        Add<GlovesScript>(gloves);
        Add<CameraFollowTarget>(Thing("CameraZone", null, 170, 0, 0, Shape<BoxCollider2D>(true)), "Target",
            Thing("Lookout", null, 200, 20).transform, "Lays", people, "timeFollow", 2f);
        // Both TNTs stand at y 1 and share the Force, Radius and mask that Tnt gives them. The
        // extra pairs set MaxCol on both, and TimePower only on the timer.
        Tnt<TNTScipts>("TNT", 180, "MaxCol", 200f);
        Tnt<TNTTimeScript>("TNTTimer", 190, "MaxCol", 500f, "TimePower", 3f);
        GameObject spikes = Thing("Spikes", null, 200, 0, 0, Shape<BoxCollider2D>());
        Add<TrapBehaviourScript1>(spikes, "LayerCollision", (LayerMask)(people | 1 << ObjectLayer));
        GameObject hint = Go("Hint");
        Add<Image>(hint);
        Add<FadeAlpha>(hint, "fadeCurve", new AnimationCurve(new Keyframe(0, 1), new Keyframe(3, 0)));
    }

    static void CastleWall()
    {
        GameObject guards = Go("Guards");
        // The three mission thresholds are 3, 6 and 10; 10 is also the number of counted guards
        // built below.
        Add<EnemyControllerMission>(guards, "ValEnemyDie1", 3, "ValEnemyDie2", 6, "ValEnemyDie3", 10);
        for (int i = 0; i < 10; i++)
        {
            // Guards stand at x 120, 124, … 156. i % 2 * 6 groups as (i % 2) * 6, so y alternates
            // between 2 and 8. Each passes true, so each is tagged Enemy with isCheckMission true.
            Mark(Guard("Guard", guards, 120 + i * 4, 2 + i % 2 * 6, true), go => go.GetComponent<EnemyController>().isdeath);
        }
        GameObject patrol = Thing("Patrol", null, 100, 20);
        GameObject flyer = Thing("Flyer", patrol, 100, 20, 0, Shape<BoxCollider2D>(true));
        Add<AutoMove>(flyer, "Min", Thing("PatrolMin", patrol, 90, 15).transform, "Max", Thing("PatrolMax", patrol, 115, 25).transform,
            "zspeed", 20f, "layersCol", people);
        // The rider passes false: it gets no Enemy tag and isCheckMission false, so it is not
        // among the ten counted guards.
        Guard("Rider", flyer, 100, 21, false);

        GameObject bows = Thing("ArrowTrap", null, 60, 0, 0, Shape<BoxCollider2D>(true));
        Add<ArrowController>(bows, "numArrow", 6, "layercol", people, "PositionArrow",
            new[] { Thing("Bow", bows, 80, 6), Thing("Bow", bows, 80, 10), Thing("Bow", bows, 80, 14) });
        Mark(bows, go => (bool)Field(go.GetComponent<ArrowController>(), "Action"));
        Thing("CastleWall", null, 84, 5, 0, Shape<BoxCollider2D>());

        GameObject water = Thing("Water", null, 170, -10, 4, Shape<BoxCollider2D>(true), "Water");
        Add<Water2DController>(water, "layers", people);
        GameObject sharks = Go("Sharks");
        // Two sharks stand at x 160 and 180, y -14, each with its jaws two units ahead of it. Both
        // are bounded to x 150 to 190 and y -18 to -11.
        for (int i = 0; i < 2; i++)
        {
            GameObject shark = Thing("Shark", sharks, 160 + i * 20, -14, 0, Shape<BoxCollider2D>());
            Body(shark, RigidbodyType2D.Kinematic);
            Add<SkeletonAnimation>(Thing("Skeleton", shark, 160 + i * 20, -14));
            GameObject jaws = Thing("Jaws", shark, 162 + i * 20, -14, 0, Shape<BoxCollider2D>(true));
            Add<SharkHeadController>(jaws, "layers", people);
            Add<SharkMovement>(shark, "MinX", 150f, "MaxX", 190f, "MinY", -18f, "MaxY", -11f, "wander", "swim", "attack", "bite",
                "dead", "dead", "State", SharkMovement.SharkState.Wander, "Head", jaws, "LayerTargets", people);
        }
        Add<SharkController>(sharks);
        Add<SharkCharator>(Thing("IdleShark", null, 175, -17));

        // The rocket is on RocketLayer, the one layer in the mask of the driver's
        // StickmanHandGrabRocket. Its waypoints lead up to (210, 30), then to (260, 5), at speed
        // 8.
        GameObject rocket = Thing("Rocket", null, 210, 2, RocketLayer, Shape<BoxCollider2D>());
        Body(rocket, RigidbodyType2D.Kinematic);
        Add<WayPoints>(rocket, "waypoints", new[] { Thing("RocketUp", null, 210, 30).transform, Thing("RocketEnd", null, 260, 5).transform },
            "speed", 8f);
        Add<rocketController>(rocket, "particles", new[] { Fx(Thing("Flame", rocket, 209, 1), true) }, "layers", walls);
        Mark(rocket, go => go.GetComponent<WayPoints>().isactive);
        Add<BoxCollider2D>(Thing("TriggerCrazy", null, 230, 0, 0, null, "TriggerCrazy")).isTrigger = true;

        GameObject robot = Thing("Robot", null, 20, 0);
        Add<Rigidbody>(robot);
        Add<ExampleCharacter>(robot);
        Add<BasicRotation>(robot);
        Add<AntiCheat>(Go("AntiCheat"));
        if (Object.FindObjectOfType<FPSDisplay>() == null)
        {
            Add<FPSDisplay>(Go("FPS"));
        }
    }

    // A guard of the castle (tagged Enemy when the mission counts it): body and head, jointed, and its sense of
    // falling guards (TriggerEnemy).
    static GameObject Guard(string name, GameObject parent, float x, float y, bool counted)
    {
        GameObject guard = Thing(name, parent, x, y, GuardLayer, null, counted ? "Enemy" : null);
        Add<EnemyController>(guard, "isCheckMission", counted, "Score", 30);
        GameObject body = Thing("GuardBody", guard, x, y, GuardLayer, Shape<BoxCollider2D>(), "Enemy_Enemy");
        // Body and head share GuardLayer and the Enemy_Enemy tag. The head sits 1.5 above the body
        // and is hinged to it through the Rigidbody2D that Body returns.
        GameObject head = Thing("GuardHead", guard, x, y + 1.5f, GuardLayer, Shape<CircleCollider2D>(), "Enemy_Enemy");
        Add<HingeJoint2D>(head).connectedBody = Body(body);
        foreach (GameObject limb in new[] { body, head })
        {
            Add<EnemyCpn>(limb, "layerPlayer", people);
        }
        Add<TriggerEnemy>(Thing("Sense", guard, x, y + 3, 0, Shape<BoxCollider2D>(true)));
        return guard;
    }

    static void Tnt<T>(string name, float x, params object[] fields) where T : MonoBehaviour
    {
        GameObject tnt = Thing(name, null, x, 1, 0, Shape<BoxCollider2D>(), "TNT");
        Add<SpriteRenderer>(tnt);
        // The circle collider and point effector are built disabled; the predicate below is true
        // while the effector stays disabled.
        Add<CircleCollider2D>(tnt).enabled = false;
        Add<PointEffector2D>(tnt).enabled = false;
        // Force 800, Radius 6 and the people mask are set by Add; With then applies the caller's
        // pairs, such as MaxCol, to the same component.
        With(Add<T>(tnt, "Force", 800f, "Radius", 6f, "ColLayerMask", people), fields);
        Mark(tnt, go => !go.GetComponent<PointEffector2D>().enabled);
    }

    // SimplePool's prefab of that name.
    static GameObject Pooled(string name)
    {
        // Looks a prefab up by name in PoolPrefabs and creates and adds it only if it is absent.
        // So Pooled("Arrow") called twice yields one entry and one shared object.
        GameObject made = PoolPrefabs.Find(p => p.name == name);
        if (made == null)
        {
            PoolPrefabs.Add(made = Prefab(name));
        }
        return made;
    }

    static void Effect<T>(string name, float x, float y, params object[] fields) where T : MonoBehaviour
    {
        Add<T>(Fx(Thing(name, null, x, y), true), fields);
    }

    // A particle system: looping, or a one-shot that lives 1 s (+1 s for its last particles).
    static GameObject Fx(GameObject go, bool loop)
    {
        ParticleSystem ps = Add<ParticleSystem>(go);
        ParticleSystem.MainModule main = ps.main;
        main.loop = loop;
        main.duration = 1f;
        ps.startLifetime = 1f;
        return go;
    }

    static System.Action<GameObject> Shape<T>(bool trigger = false) where T : Collider2D
    {
        // The collider is added later, when Thing invokes this action, so it goes on after the
        // object's layer and tag are set.
        return go => Add<T>(go).isTrigger = trigger;
    }

    static GameObject Thing(string name, GameObject parent, float x, float y, int layer = 0, System.Action<GameObject> shape = null,
        string tag = null)
    {
        GameObject go = Go(name, parent);
        // transform.position is in world space, so x and y here are world coordinates even when a
        // parent is passed.
        go.transform.position = new Vector3(x, y, 0);
        go.layer = layer;
        go.tag = tag;
        shape?.Invoke(go);
        return go;
    }

    static Rigidbody2D Body(GameObject go, RigidbodyType2D type = RigidbodyType2D.Dynamic)
    {
        Rigidbody2D rb = Add<Rigidbody2D>(go);
        // Bodies are Dynamic unless a type is given; the boxes, rings, barrier, sharks and rocket
        // pass Kinematic.
        rb.bodyType = type;
        return rb;
    }

    static object Field(object target, string name)
    {
        // Reads an instance field, public or not, of the runtime type; GetField does not return
        // private fields declared in base classes. A null target or an unknown name yields null
        // instead of throwing.
        return target?.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic |
            System.Reflection.BindingFlags.Public)?.GetValue(target);
    }
}

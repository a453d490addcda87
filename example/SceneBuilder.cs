// The host's side of a Unity player: it starts the game, builds each scene's objects (the scene builders are in
// MenuScenes.cs and LevelScenes.cs), steps frames, taps and holds on-screen buttons, reports hits and triggers
// entered or left, and prints what the screen shows. Console program and tests use the same API.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using DevOne.LocalAnalytic;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using UnitySampleAssets.CrossPlatformInput;
using Object = UnityEngine.Object;

public static partial class Host
{
    public static readonly string[] Scenes = { "MainGamePlay", "Loading", "SelectMap", "LV0", "LV1", "LV2" };

    // Game time a console command lets pass after it acts (fades take 0.2-0.3 s, Loading a few frames).
    public static float Settle = 0.5f;

    // Filled by BuildPrefabs (LevelScenes.cs): the drivers the menu's LevelManager spawns; and the SimplePool prefabs,
    // with BuildPropPrefabs (LevelProps.cs).
    public static GameObject PlayerPrefab, PlayerPrefabMotor;
    public static readonly List<GameObject> PoolPrefabs = new List<GameObject>();
    public static readonly List<string> Logs = new List<string>();

    static readonly List<GameObject> roots = new List<GameObject>();
    static List<(GameObject, bool)> building;
    static readonly HashSet<string> panels = new HashSet<string>();
    static readonly Dictionary<string, Func<GameObject, bool>> marks = new Dictionary<string, Func<GameObject, bool>>();
    static readonly Dictionary<GameObject, Action> taps = new Dictionary<GameObject, Action>();
    static readonly Dictionary<GameObject, (string button, Action down, Action up)> holds =
        new Dictionary<GameObject, (string, Action, Action)>();

    // The level scenes LV0-LV2 and the prefabs they and the menu use are built in LevelScenes.cs and LevelProps.cs.
    static partial void BuildPrefabs();
    static partial void BuildLevel(string scene);
    static partial void BuildPropPrefabs();

    /// <summary>
    /// A fresh engine and game with the scene list and builders, then the first scene loaded: a new game (empty
    /// PlayerPrefs), or with keepSaved, as the player starts, with what was saved in the data folder.
    /// </summary>
    public static void Start(string scene = "MainGamePlay", bool keepSaved = false)
    {
        EngineHost.Reset();
        if (!keepSaved)
        {
            PlayerPrefs.DeleteAll();
        }
        roots.Clear();
        panels.Clear();
        marks.Clear();
        taps.Clear();
        holds.Clear();
        PoolPrefabs.Clear();
        Logs.Clear();
        PlayerPrefab = PlayerPrefabMotor = null;
        iapPrefab = mapPrefab = salePrefab = null;
        EngineHost.LogHandler = Logs.Add;
        EngineHost.SetScenes(Scenes);
        EngineHost.SceneBuilder = Build;
        BuildPrefabs();
        BuildPropPrefabs();
        EngineHost.LoadScene(scene);
        EngineHost.Step();
    }

    /// <summary>
    /// The app started again with what it saved (PlayerPrefs): LocalAnalytic counts a new launch and the first scene
    /// loads anew (objects kept across scenes stay: the stand-in is one process).
    /// </summary>
    public static void Relaunch()
    {
        LocalAnalytic.Relaunch();
        Time.timeScale = 1f;
        SceneManager.LoadScene(Scenes[0]);
        EngineHost.Step();
    }

    static void Build(string scene)
    {
        roots.RemoveAll(r => r == null);
        foreach (GameObject dead in taps.Keys.Where(k => k == null).ToList())
        {
            taps.Remove(dead);
        }
        foreach (GameObject dead in holds.Keys.Where(k => k == null).ToList())
        {
            holds.Remove(dead);
        }
        building = new List<(GameObject, bool)>();
        try
        {
            if (GameObject.Find("GameRoot") == null)
            {
                GameRoot();
            }
            switch (scene)
            {
                case "MainGamePlay":
                    MainGamePlay();
                    break;
                case "Loading":
                    Loading();
                    break;
                case "SelectMap":
                    SelectMap();
                    break;
                default:
                    BuildLevel(scene);
                    break;
            }
        }
        catch (Exception e)
        {
            EngineHost.Exceptions.Add(e);
        }
        // As in a loaded scene, every object has its fields before the first Awake.
        List<(GameObject, bool)> built = building;
        building = null;
        foreach ((GameObject go, bool active) in built)
        {
            go.SetActive(active);
        }
    }

    // ---- building helpers ----

    public static GameObject Go(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null)
        {
            go.transform.SetParent(parent.transform);
        }
        else
        {
            roots.Add(go);
            if (building != null)
            {
                building.Add((go, active));
                active = false;
            }
        }
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Adds T (or takes the one [RequireComponent] added) and sets its fields: pairs of serialized name and value.
    /// A GameObject is taken as its component of the field's type; arrays are converted to the field's array type.
    /// </summary>
    public static T Add<T>(GameObject go, params object[] fields) where T : Component
    {
        T c = go.GetComponent<T>();
        return With(c != null ? c : go.AddComponent<T>(), fields);
    }

    /// <summary>
    /// Sets fields of a component by their serialized names: With(c, "name1", value1, "name2", value2, ...).
    /// </summary>
    public static T With<T>(T target, params object[] fields)
    {
        for (int i = 0; i + 1 < fields.Length; i += 2)
        {
            Set(target, (string)fields[i], fields[i + 1]);
        }
        return target;
    }

    static void Set(object target, string field, object value)
    {
        const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        for (Type t = target.GetType(); t != null; t = t.BaseType)
        {
            FieldInfo f = t.GetField(field, all);
            if (f != null)
            {
                f.SetValue(target, Convert(value, f.FieldType));
                return;
            }
        }
        throw new ArgumentException(target.GetType().Name + " has no field " + field);
    }

    static object Convert(object value, Type type)
    {
        if (value is GameObject go && typeof(Component).IsAssignableFrom(type))
        {
            return typeof(GameObject).GetMethod("GetComponent", Type.EmptyTypes).MakeGenericMethod(type).Invoke(go, null);
        }
        if (value is Component c && type == typeof(GameObject))
        {
            return c.gameObject;
        }
        if (value is Array a && type.IsArray && !type.IsInstanceOfType(value))
        {
            Array typed = Array.CreateInstance(type.GetElementType(), a.Length);
            for (int i = 0; i < a.Length; i++)
            {
                typed.SetValue(Convert(a.GetValue(i), type.GetElementType()), i);
            }
            return typed;
        }
        return value;
    }

    public static Text Txt(string name, GameObject parent, string text = "")
    {
        Text t = Add<Text>(Go(name, parent));
        t.text = text;
        return t;
    }

    public static Image Img(string name, GameObject parent, bool active = true)
    {
        return Add<Image>(Go(name, parent, active));
    }

    /// <summary>
    /// A button (Image and Button) whose onClick calls the given methods, as its persistent listeners would.
    /// </summary>
    public static Button Btn(string name, GameObject parent, params UnityAction[] onClick)
    {
        GameObject go = Go(name, parent);
        Add<Image>(go);
        Button b = Add<Button>(go);
        foreach (UnityAction a in onClick)
        {
            b.onClick.AddListener(a);
        }
        return b;
    }

    /// <summary>
    /// A panel (an object with a background Image) that the screen print shows on its own line.
    /// </summary>
    public static GameObject Panel(string name, GameObject parent, bool active = true)
    {
        panels.Add(name);
        GameObject go = Go(name, parent, active);
        Add<Image>(go);
        return go;
    }

    public static GameObject Prefab(string name)
    {
        return EngineHost.CreatePrefab(name);
    }

    /// <summary>
    /// Objects of this name are printed as *name while they show: active, their Image and Animator enabled, or
    /// while the given test holds.
    /// </summary>
    public static T Mark<T>(T obj, Func<GameObject, bool> shown = null) where T : Object
    {
        marks[obj.name] = shown ?? Shown;
        return obj;
    }

    static bool Shown(GameObject go)
    {
        Image img = go.GetComponent<Image>();
        Animator anim = go.GetComponent<Animator>();
        return (img == null || img.enabled) && (anim == null || anim.enabled);
    }

    /// <summary>
    /// What a tap on an object without a Button does (e.g. a Toggle).
    /// </summary>
    public static void OnTap(GameObject go, Action tap)
    {
        taps[go] = tap;
    }

    /// <summary>
    /// An on-screen button that is held: it presses the virtual button (CrossPlatformInputManager) and calls down
    /// on hold, and releases it and calls up on release.
    /// </summary>
    public static void Holdable(GameObject go, string virtualButton, Action down = null, Action up = null)
    {
        holds[go] = (virtualButton, down, up);
    }

    // ---- playing ----

    /// <summary>
    /// The active object of that name on screen ("name#2": the second one; clones "name(Clone)" count as "name"),
    /// else any active scene object.
    /// </summary>
    public static GameObject Find(string name)
    {
        int index = 1;
        int hash = name.LastIndexOf('#');
        if (hash > 0 && int.TryParse(name.Substring(hash + 1), out index))
        {
            name = name.Substring(0, hash);
        }
        var found = new List<GameObject>();
        foreach (GameObject r in roots.Where(r => r != null && r.activeInHierarchy))
        {
            Collect(r, name, found);
        }
        if (found.Count >= index && index > 0)
        {
            return found[index - 1];
        }
        return index == 1 ? GameObject.Find(name) : null;
    }

    public static T Find<T>(string name)
    {
        GameObject go = Find(name);
        return go != null ? go.GetComponent<T>() : default;
    }

    static void Collect(GameObject go, string name, List<GameObject> found)
    {
        if (go.name == name || Bare(go) == name)
        {
            found.Add(go);
        }
        foreach (Transform child in go.transform)
        {
            if (child.gameObject.activeSelf)
            {
                Collect(child.gameObject, name, found);
            }
        }
    }

    /// <summary>
    /// Taps the named object (its Button's onClick, or what OnTap set) and steps a frame; null when done, else why not.
    /// </summary>
    public static string Tap(string name)
    {
        GameObject go = Find(name);
        if (go == null)
        {
            return "'" + name + "' is not on screen";
        }
        Button b = go.GetComponent<Button>();
        if (b == null && !taps.ContainsKey(go))
        {
            return "'" + name + "' is not a button";
        }
        if (b != null && (!b.enabled || !b.interactable))
        {
            return "'" + name + "' is disabled";
        }
        Guard(() =>
        {
            if (b != null)
            {
                b.onClick.Invoke();
            }
            else
            {
                taps[go]();
            }
        });
        EngineHost.Step();
        return null;
    }

    public static string Hold(string name)
    {
        return Press(name, true);
    }

    public static string Release(string name)
    {
        return Press(name, false);
    }

    static string Press(string name, bool down)
    {
        GameObject go = Find(name);
        if (go == null)
        {
            return "'" + name + "' is not on screen";
        }
        if (!holds.TryGetValue(go, out var h))
        {
            return "'" + name + "' cannot be held";
        }
        Guard(() =>
        {
            if (down)
            {
                CrossPlatformInputManager.SetButtonDown(h.button);
                h.down?.Invoke();
            }
            else
            {
                CrossPlatformInputManager.SetButtonUp(h.button);
                h.up?.Invoke();
            }
        });
        EngineHost.Step();
        return null;
    }

    public static void Wait(float seconds)
    {
        EngineHost.StepSeconds(seconds);
    }

    public static string Hit(string a, string b, float speed)
    {
        return Pair(a, b, (x, y) => EngineHost.Collide(x, y, speed));
    }

    public static string Enter(string a, string trigger)
    {
        return Pair(a, trigger, EngineHost.TriggerEnter);
    }

    public static string Exit(string a, string trigger)
    {
        return Pair(a, trigger, EngineHost.TriggerExit);
    }

    static string Pair(string a, string b, Action<GameObject, GameObject> report)
    {
        GameObject x = Find(a), y = Find(b);
        if (x == null || y == null)
        {
            return "'" + (x == null ? a : b) + "' is not in the scene";
        }
        report(x, y);
        EngineHost.Step();
        return null;
    }

    // A script's exception in a tap is reported as the engine reports those in its messages (EngineHost.Exceptions).
    static void Guard(Action action)
    {
        try
        {
            action();
        }
        catch (Exception e)
        {
            EngineHost.Exceptions.Add(e);
        }
    }

    /// <summary>
    /// One console command (tap, hold, release NAME; wait SECONDS; hit A B SPEED; enter A B; exit A B; relaunch; show),
    /// then what the game logged and the service stand-ins were sent meanwhile, and the screen.
    /// </summary>
    public static string Run(string line)
    {
        string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        string cmd = w.Length > 0 ? w[0].ToLowerInvariant() : "show";
        int errors = EngineHost.Exceptions.Count, logs = Logs.Count, events = FB.LoggedEvents.Count;
        Local board = Board();
        int ads = AdsStandIn.InterstitialsShown, scores = board?.ReportedScores.Count ?? 0, boards = board?.LeaderboardShown ?? 0;
        float number = 0f;
        string said = null;
        try
        {
            if (cmd == "show" && w.Length <= 1)
            {
            }
            else if (cmd == "relaunch" && w.Length == 1)
            {
                Relaunch();
                Wait(Settle);
            }
            else if (cmd == "wait" && w.Length == 2 && Number(w[1], out number))
            {
                Wait(number);
            }
            else if ((cmd == "tap" || cmd == "hold" || cmd == "release") && w.Length == 2
                || cmd == "hit" && w.Length == 4 && Number(w[3], out number)
                || (cmd == "enter" || cmd == "exit") && w.Length == 3)
            {
                said = cmd == "tap" ? Tap(w[1]) : cmd == "hold" ? Hold(w[1]) : cmd == "release" ? Release(w[1])
                    : cmd == "hit" ? Hit(w[1], w[2], number) : cmd == "enter" ? Enter(w[1], w[2]) : Exit(w[1], w[2]);
                if (said == null)
                {
                    Wait(Settle - EngineHost.FrameTime);
                }
            }
            else
            {
                said = "unknown command '" + line.Trim()
                    + "' (tap NAME, hold NAME, release NAME, wait SECONDS, hit A B SPEED, enter A B, exit A B, relaunch, show)";
            }
        }
        catch (Exception e)
        {
            EngineHost.Exceptions.Add(e);
        }
        var sb = new StringBuilder();
        if (said != null)
        {
            sb.AppendLine(said);
        }
        // What the game logged meanwhile (a store's answer, say), a line repeated in a row printed once.
        for (int i = logs; i < Logs.Count; i++)
        {
            if (i == logs || Logs[i] != Logs[i - 1])
            {
                sb.AppendLine("log: " + Logs[i]);
            }
        }
        // What the service stand-ins were sent meanwhile.
        foreach (string e in FB.LoggedEvents.Skip(events))
        {
            sb.AppendLine("analytics: " + e);
        }
        if (AdsStandIn.InterstitialsShown > ads)
        {
            sb.AppendLine("interstitial shown");
        }
        if (Board() != board)
        {
            scores = boards = 0;
        }
        if (Board()?.ReportedScores.Count > scores)
        {
            var sent = Board().ReportedScores.Skip(scores).Where(r => r.score != 0).Select(r => r.board + " " + r.score);
            sb.AppendLine("leaderboard: " + (Board().ReportedScores.Count - scores) + " scores reported"
                + (sent.Any() ? ", not zero: " + string.Join(", ", sent) : ""));
        }
        if (Board()?.LeaderboardShown > boards)
        {
            sb.AppendLine("leaderboard opened");
        }
        foreach (Exception e in EngineHost.Exceptions.Skip(errors))
        {
            string at = e.StackTrace?.Split('\n')[0].Trim().Split(" in ")[0];
            sb.AppendLine("error: " + e.GetType().Name + ": " + e.Message + (at != null ? " " + at : ""));
        }
        return sb.Append(Show()).ToString();
    }

    static Local Board()
    {
        return Social.Active as Local;
    }

    static bool Number(string s, out float value)
    {
        return float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
    }

    // ---- printing ----

    sealed class Node
    {
        public string name;
        public readonly List<string> items = new List<string>();
        public readonly List<Node> children = new List<Node>();
    }

    /// <summary>
    /// The scene, the gold, the car, the labels OnGUI drew, and each active panel with its texts, [buttons] and *marks.
    /// </summary>
    public static string Show()
    {
        var sb = new StringBuilder();
        sb.Append("scene ").Append(SceneManager.GetActiveScene().name).Append(" | gold ")
            .Append(SinglentonMonoBehaviour<Economy>.instance.money);
        GameManager gm = Object.FindObjectOfType<GameManager>();
        if (gm != null && gm.Car != null)
        {
            SimpleCarController car = gm.Car.GetComponent<SimpleCarController>();
            sb.Append(" | car ").Append(car != null && car.MyCarInfo != null ? car.MyCarInfo.name : gm.Car.name);
        }
        sb.AppendLine();
        if (GUI.drawnLabels.Count > 0)
        {
            sb.AppendLine("GUI: " + string.Join(" ", GUI.drawnLabels.Select(Quote)));
        }
        var counts = new Dictionary<string, int>();
        var seen = new Dictionary<string, int>();
        foreach (GameObject r in roots.Where(r => r != null && r.activeInHierarchy))
        {
            Count(r, counts);
        }
        foreach (GameObject r in roots.Where(r => r != null && r.activeInHierarchy))
        {
            var top = new Node { name = r.name };
            Visit(r, top, counts, seen, null, true);
            if (top.items.Count + top.children.Count > 0 || panels.Contains(r.name))
            {
                Print(top, sb, 0);
            }
        }
        return sb.ToString();
    }

    static void Count(GameObject go, Dictionary<string, int> counts)
    {
        counts[Bare(go)] = counts.TryGetValue(Bare(go), out int n) ? n + 1 : 1;
        foreach (Transform child in go.transform)
        {
            if (child.gameObject.activeSelf)
            {
                Count(child.gameObject, counts);
            }
        }
    }

    static void Visit(GameObject go, Node node, Dictionary<string, int> counts, Dictionary<string, int> seen, List<string> inButton,
        bool top = false)
    {
        string bare = Bare(go), name = bare;
        seen[name] = seen.TryGetValue(name, out int n) ? n + 1 : 1;
        if (counts[name] > 1)
        {
            name += "#" + seen[name];
        }
        List<string> items = inButton ?? node.items;
        Text text = go.GetComponent<Text>();
        Button button = go.GetComponent<Button>();
        UIHealCars bar = go.GetComponent<UIHealCars>();
        List<string> inner = null;
        if (!top && panels.Contains(go.name) && inButton == null)
        {
            var child = new Node { name = name };
            node.children.Add(child);
            node = child;
            items = node.items;
        }
        else if (button != null || holds.ContainsKey(go) || taps.ContainsKey(go))
        {
            inner = new List<string>();
        }
        else if (text != null && text.enabled && text.text.Length > 0)
        {
            items.Add(inButton != null ? Quote(text.text) : name + " " + Quote(text.text));
        }
        else if (bar != null)
        {
            items.Add(name + " " + (go.GetComponentsInChildren<Image>().Count(i => i.enabled) - 1) + "/5");
            return;
        }
        if (marks.TryGetValue(bare, out Func<GameObject, bool> shown) && shown(go))
        {
            items.Add("*" + (inButton != null ? bare : name));
        }
        foreach (Transform child in go.transform)
        {
            if (child.gameObject.activeSelf)
            {
                Visit(child.gameObject, node, counts, seen, inner ?? inButton);
            }
        }
        if (inner != null)
        {
            string state = button != null && (!button.enabled || !button.interactable) ? " (off)" : "";
            Image img = go.GetComponent<Image>();
            if (img != null && img.color != Color.white)
            {
                state += " " + Tint(img.color);
            }
            if (img != null && img.sprite != null)
            {
                state += " " + img.sprite.name;
            }
            items.Add("[" + name + state + (inner.Count > 0 ? " " + string.Join(" ", inner) : "") + "]");
        }
    }

    static string Bare(GameObject go)
    {
        return go.name.EndsWith("(Clone)") ? go.name.Substring(0, go.name.Length - 7) : go.name;
    }

    static string Tint(Color c)
    {
        var names = new Dictionary<string, Color> { { "cyan", Color.cyan }, { "red", Color.red }, { "green", Color.green },
            { "yellow", Color.yellow }, { "gray", Color.gray }, { "black", Color.black } };
        foreach (KeyValuePair<string, Color> n in names)
        {
            if (n.Value == c)
            {
                return n.Key;
            }
        }
        return string.Format(CultureInfo.InvariantCulture, "rgba({0:0.##},{1:0.##},{2:0.##},{3:0.##})", c.r, c.g, c.b, c.a);
    }

    static string Quote(string s)
    {
        return "\"" + s.Replace("\n", " ") + "\"";
    }

    static void Print(Node node, StringBuilder sb, int depth)
    {
        sb.Append(' ', depth * 2).Append(node.name).Append(':');
        foreach (string item in node.items)
        {
            sb.Append(' ').Append(item);
        }
        sb.AppendLine();
        foreach (Node child in node.children)
        {
            Print(child, sb, depth + 1);
        }
    }
}

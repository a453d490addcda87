// Stand-in for the Unity player loop, and for UnityEngine.Time, Input (+ KeyCode; no key is ever held, axes are 0),
// Screen, Application (OpenURL and Quit do nothing) and Debug.
// Stand-in API (host only), static class UnityEngine.EngineHost:
//   void Reset() (the player started anew: no objects, PlayerPrefs read again from their file); event Action Resetting;
//   Action<string> SceneBuilder; void SetScenes(params string[] names);
//   void LoadScene(string name) (loads a scene at once, as the player does at start);
//   GameObject CreatePrefab(string name); void RegisterResource(string path, Object asset);
//   float FrameTime; void Step(); void StepSeconds(float seconds);
//   void Collide(GameObject a, GameObject b, float relativeSpeed); void CollideStay(same);
//   void TriggerEnter(GameObject a, GameObject trigger); void TriggerStay(same); void TriggerExit(same);
//   Action<string> LogHandler (Debug output; none by default); List<Exception> Exceptions (thrown by scripts,
//   reported and swallowed as Unity does).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal sealed class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public double due;
            public float rate;
        }

        internal static readonly List<GameObject> s_GameObjects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        internal static readonly List<Rigidbody2D> s_Bodies = new List<Rigidbody2D>();
        internal static readonly List<MonoBehaviour> s_PendingStart = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> s_Invokes = new List<Invocation>();
        internal static readonly List<KeyValuePair<Object, double>> s_Destroys = new List<KeyValuePair<Object, double>>();
        internal static int s_Suspend;
        static double s_FixedAccum;
        static readonly Dictionary<Type, Dictionary<string, MethodInfo>> s_Messages =
            new Dictionary<Type, Dictionary<string, MethodInfo>>();

        public static event Action Resetting;
        public static Action<string> SceneBuilder;
        public static Action<string> LogHandler;
        public static float FrameTime = 1f / 60f;
        public static readonly List<Exception> Exceptions = new List<Exception>();

        public static void Reset()
        {
            foreach (GameObject go in s_GameObjects)
            {
                go.m_Destroyed = true;
                foreach (Component c in go.m_Components)
                {
                    c.m_Destroyed = true;
                }
            }
            s_GameObjects.Clear();
            s_Behaviours.Clear();
            s_Bodies.Clear();
            s_PendingStart.Clear();
            s_Coroutines.Clear();
            s_Invokes.Clear();
            s_Destroys.Clear();
            s_Suspend = 0;
            s_FixedAccum = 0;
            Resources.Clear();
            SceneManagement.SceneManager.Clear();
            Time.Clear();
            PlayerPrefs.Reload();
            Random.InitState(0);
            SceneBuilder = null;
            FrameTime = 1f / 60f;
            Exceptions.Clear();
            Resetting?.Invoke();
        }

        public static void SetScenes(params string[] names)
        {
            SceneManagement.SceneManager.s_Scenes = new List<string>(names);
        }

        public static void LoadScene(string name)
        {
            SceneManagement.SceneManager.LoadScene(name);
            SwitchScene();
            EndOfFrame();
        }

        public static GameObject CreatePrefab(string name)
        {
            return new GameObject(name) { m_IsPrefab = true };
        }

        public static void RegisterResource(string path, Object asset)
        {
            Resources.s_Registered.Add(new KeyValuePair<string, Object>(path, asset));
        }

        public static void StepSeconds(float seconds)
        {
            for (int n = (int)Math.Ceiling(seconds / FrameTime - 1e-4); n > 0; n--)
            {
                Step();
            }
        }

        public static void Step()
        {
            Time.s_Frame++;
            Time.s_UnscaledDelta = FrameTime;
            Time.s_Unscaled += FrameTime;
            Time.s_Delta = FrameTime * Time.timeScale;
            Time.s_Time += Time.s_Delta;
            RunStarts();
            s_FixedAccum += Time.s_Delta;
            float fdt = Time.fixedDeltaTime;
            while (fdt > 0f && s_FixedAccum >= fdt - 1e-7)
            {
                s_FixedAccum -= fdt;
                Time.s_FixedTime += fdt;
                Time.s_InFixed = true;
                try
                {
                    Each("FixedUpdate");
                    // Bodies move only against this one floor, while Unity's physics checks every
                    // collider and raises collision and trigger messages itself; here those
                    // messages come only from the host's Collide and Trigger calls.
                    GameObject ground = FindGround();
                    foreach (Rigidbody2D rb in s_Bodies.ToArray())
                    {
                        if (!rb.m_Destroyed && rb.m_GameObject.activeInHierarchy)
                        {
                            rb.Simulate(fdt, ground);
                        }
                    }
                }
                finally
                {
                    Time.s_InFixed = false;
                }
            }
            RunStarts();
            Each("Update");
            foreach (Coroutine c in s_Coroutines.ToArray())
            {
                if (!c.m_Done)
                {
                    c.Run();
                }
            }
            s_Coroutines.RemoveAll(c => c.m_Done);
            RunInvokes();
            Each("LateUpdate");
            // OnGUI runs once per frame here, while Unity calls it at least twice per frame, for
            // layout and repaint, and once more for each input event.
            Each("OnGUI");
            EndOfFrame();
        }

        // The floor: the first active object on the Ground layer with a collider; its top is its y.
        static GameObject FindGround()
        {
            int layer = LayerMask.NameToLayer("Ground");
            return s_GameObjects.Find(g => g.layer == layer && layer >= 0 && !g.m_Destroyed && g.activeInHierarchy &&
                g.GetComponent<Collider2D>() != null);
        }

        static void RunStarts()
        {
            MonoBehaviour[] list = s_PendingStart.ToArray();
            s_PendingStart.Clear();
            foreach (MonoBehaviour mb in list)
            {
                if (mb.m_Destroyed)
                {
                    continue;
                }
                if (!mb.m_OnEnabled)
                {
                    s_PendingStart.Add(mb);
                    continue;
                }
                mb.m_Started = true;
                Send(mb, "Start", null);
            }
        }

        static void Each(string message)
        {
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
            {
                if (mb.m_Started && mb.m_OnEnabled && !mb.m_Destroyed)
                {
                    Send(mb, message, null);
                }
            }
        }

        static void RunInvokes()
        {
            foreach (Invocation inv in s_Invokes.ToArray())
            {
                while (!inv.target.m_Destroyed && Time.s_Time >= inv.due - 1e-6 && s_Invokes.Contains(inv))
                {
                    Fire(inv);
                }
            }
        }

        static void Fire(Invocation inv)
        {
            if (inv.rate > 0f)
            {
                inv.due += inv.rate;
            }
            else
            {
                s_Invokes.Remove(inv);
            }
            if (!Send(inv.target, inv.method, null))
            {
                Debug.LogError("Trying to Invoke method: " + inv.target.GetType().Name + "." + inv.method + " couldn't be called.");
            }
        }

        static void EndOfFrame()
        {
            while (true)
            {
                List<KeyValuePair<Object, double>> due = s_Destroys.FindAll(d => d.Value <= Time.s_Time + 1e-6);
                if (due.Count == 0)
                {
                    break;
                }
                s_Destroys.RemoveAll(d => d.Value <= Time.s_Time + 1e-6);
                foreach (KeyValuePair<Object, double> d in due)
                {
                    DestroyNow(d.Key);
                }
            }
            SwitchScene();
            s_GameObjects.RemoveAll(g => g.m_Destroyed);
            s_Behaviours.RemoveAll(b => b.m_Destroyed);
            s_Bodies.RemoveAll(b => b.m_Destroyed);
            s_Invokes.RemoveAll(i => i.target.m_Destroyed);
            s_Destroys.RemoveAll(d => d.Key.m_Destroyed);
        }

        static void SwitchScene()
        {
            AsyncOperation op = SceneManagement.SceneManager.s_PendingOp;
            string name = SceneManagement.SceneManager.s_Pending;
            if (name == null)
            {
                return;
            }
            SceneManagement.SceneManager.s_Pending = null;
            foreach (GameObject go in s_GameObjects.ToArray())
            {
                if (!go.m_Destroyed && go.transform.m_Parent == null && !go.m_IsPrefab && !go.m_DontDestroy)
                {
                    DestroyNow(go);
                }
            }
            SceneManagement.SceneManager.Activate(name);
            SceneBuilder?.Invoke(name);
            if (op != null)
            {
                op.m_Done = true;
            }
            SceneManagement.SceneManager.RaiseLoaded();
        }

        internal static void Activate(GameObject go)
        {
            if (s_Suspend > 0 || go.m_Destroyed || !go.activeInHierarchy)
            {
                return;
            }
            foreach (Component c in go.m_Components.ToArray())
            {
                if (c is MonoBehaviour mb && !mb.m_Destroyed && go.activeInHierarchy)
                {
                    mb.AwakeAndEnable();
                }
            }
            foreach (Transform child in go.transform.m_Children.ToArray())
            {
                Activate(child.m_GameObject);
            }
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (Component c in go.m_Components.ToArray())
            {
                if (c is MonoBehaviour mb)
                {
                    mb.Disable();
                    StopCoroutines(mb);
                }
            }
            foreach (Transform child in go.transform.m_Children.ToArray())
            {
                if (child.m_GameObject.m_ActiveSelf)
                {
                    Deactivate(child.m_GameObject);
                }
            }
        }

        static void StopCoroutines(MonoBehaviour mb)
        {
            foreach (Coroutine c in s_Coroutines)
            {
                if (c.m_Owner == (object)mb)
                {
                    c.m_Done = true;
                }
            }
        }

        internal static void DestroyNow(Object obj)
        {
            // A Transform is skipped without a word, while Unity refuses to destroy one and logs
            // an error.
            if (obj.m_Destroyed || obj is Transform)
            {
                return;
            }
            if (obj is GameObject go)
            {
                // Objects under a prefab are kept silently, while Unity refuses to destroy an
                // asset and logs an error.
                if (go.transform.root.m_GameObject.m_IsPrefab)
                {
                    return;
                }
                if (go.activeInHierarchy)
                {
                    Deactivate(go);
                }
                SendDestroy(go);
                MarkDestroyed(go);
                go.transform.m_Parent?.m_Children.Remove(go.transform);
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb)
                {
                    mb.Disable();
                    StopCoroutines(mb);
                    if (mb.m_Awoken)
                    {
                        Send(mb, "OnDestroy", null);
                    }
                }
                c.m_Destroyed = true;
                c.m_GameObject.m_Components.Remove(c);
            }
            else
            {
                obj.m_Destroyed = true;
            }
        }

        static void SendDestroy(GameObject go)
        {
            foreach (Component c in go.m_Components.ToArray())
            {
                if (c is MonoBehaviour mb && mb.m_Awoken && !mb.m_Destroyed)
                {
                    Send(mb, "OnDestroy", null);
                }
            }
            foreach (Transform child in go.transform.m_Children.ToArray())
            {
                SendDestroy(child.m_GameObject);
            }
        }

        static void MarkDestroyed(GameObject go)
        {
            go.m_Destroyed = true;
            foreach (Component c in go.m_Components)
            {
                c.m_Destroyed = true;
                if (c is MonoBehaviour mb)
                {
                    StopCoroutines(mb);
                }
            }
            foreach (Transform child in go.transform.m_Children)
            {
                MarkDestroyed(child.m_GameObject);
            }
        }

        internal static MethodInfo FindMessage(Type type, string name)
        {
            if (!s_Messages.TryGetValue(type, out Dictionary<string, MethodInfo> cache))
            {
                s_Messages[type] = cache = new Dictionary<string, MethodInfo>();
            }
            if (cache.TryGetValue(name, out MethodInfo found))
            {
                return found;
            }
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic |
                    BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1)
                    {
                        found = m;
                        break;
                    }
                }
            }
            return cache[name] = found;
        }

        // Calls a message by name (private or public, inherited too); false when the script has none.
        internal static bool Send(MonoBehaviour mb, string name, object arg)
        {
            MethodInfo m = FindMessage(mb.GetType(), name);
            if (m == null)
            {
                return false;
            }
            try
            {
                object r = m.Invoke(mb, BindingFlags.DoNotWrapExceptions, null,
                    m.GetParameters().Length == 0 ? null : new[] { arg }, null);
                if (r is IEnumerator e && !mb.m_Destroyed && mb.m_GameObject.activeInHierarchy)
                {
                    mb.StartCoroutine(e);
                }
            }
            catch (Exception e)
            {
                Report(e, mb, name);
            }
            return true;
        }

        internal static void Report(Exception e, Object context, string where)
        {
            Exceptions.Add(e);
            string text = e.GetType().Name + " in " + context?.GetType().Name + "." + where + ": " + e.Message;
            if (LogHandler != null)
            {
                LogHandler(text);
            }
            else
            {
                Console.Error.WriteLine(text + Environment.NewLine + e.StackTrace);
            }
        }

        public static void Collide(GameObject a, GameObject b, float relativeSpeed)
        {
            Collision(a, b, relativeSpeed, "OnCollisionEnter2D");
        }

        public static void CollideStay(GameObject a, GameObject b, float relativeSpeed)
        {
            Collision(a, b, relativeSpeed, "OnCollisionStay2D");
        }

        static void Collision(GameObject a, GameObject b, float speed, string message)
        {
            Collision2D ab = new Collision2D(a, b, speed), ba = new Collision2D(b, a, speed);
            Deliver(a, message, ab);
            Deliver(b, message, ba);
        }

        public static void TriggerEnter(GameObject a, GameObject trigger)
        {
            Trigger(a, trigger, "OnTriggerEnter2D");
        }

        public static void TriggerStay(GameObject a, GameObject trigger)
        {
            Trigger(a, trigger, "OnTriggerStay2D");
        }

        public static void TriggerExit(GameObject a, GameObject trigger)
        {
            Trigger(a, trigger, "OnTriggerExit2D");
        }

        static void Trigger(GameObject a, GameObject b, string message)
        {
            Collider2D ca = a.GetComponent<Collider2D>(), cb = b.GetComponent<Collider2D>();
            Deliver(a, message, cb);
            Deliver(b, message, ca);
        }

        // To the scripts of the collider's object and, when the body is on a parent, of the body's object too.
        static void Deliver(GameObject go, string message, object arg)
        {
            if (Object.IsNull(go) || !go.activeInHierarchy)
            {
                return;
            }
            SendAll(go, message, arg);
            Collider2D own = go.GetComponent<Collider2D>();
            Rigidbody2D rb = own != null ? own.attachedRigidbody : null;
            if (rb != null && rb.m_GameObject != go)
            {
                SendAll(rb.m_GameObject, message, arg);
            }
        }

        static void SendAll(GameObject go, string message, object arg)
        {
            foreach (Component c in go.m_Components.ToArray())
            {
                if (c is MonoBehaviour mb && mb.m_Awoken && !mb.m_Destroyed)
                {
                    Send(mb, message, arg);
                }
            }
        }

        internal static void Log(string text)
        {
            LogHandler?.Invoke(text);
        }
    }

    public static class Time
    {
        internal static double s_Time;
        internal static double s_Unscaled;
        internal static double s_FixedTime;
        internal static float s_Delta;
        internal static float s_UnscaledDelta;
        internal static bool s_InFixed;
        internal static int s_Frame;
        static float s_TimeScale = 1f;

        public static float time => (float)(s_InFixed ? s_FixedTime : s_Time);
        public static float deltaTime => s_InFixed ? fixedDeltaTime : s_Delta;
        /// <summary>
        /// This value is not smoothed: it is the current scaled frame delta, while Unity averages
        /// over recent frames.
        /// </summary>
        public static float smoothDeltaTime => s_Delta;
        public static float unscaledTime => (float)s_Unscaled;
        public static float unscaledDeltaTime => s_UnscaledDelta;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static int frameCount => s_Frame;

        public static float timeScale
        {
            get { return s_TimeScale; }
            set { s_TimeScale = Math.Max(0f, value); }
        }

        internal static void Clear()
        {
            s_Time = s_Unscaled = s_FixedTime = 0;
            s_Delta = s_UnscaledDelta = 0f;
            s_InFixed = false;
            s_Frame = 0;
            s_TimeScale = 1f;
            fixedDeltaTime = 0.02f;
        }
    }

    public enum KeyCode
    {
        Escape = 27,
        Space = 32,
        Mouse1 = 324
    }

    public static class Input
    {
        public static float GetAxis(string axisName) => 0f;

        public static bool GetKey(KeyCode key) => false;

        public static bool GetKeyUp(KeyCode key) => false;
    }

    public sealed class Screen
    {
        /// <summary>
        /// The size is fixed here, while Unity reports the real screen or window size in pixels.
        /// </summary>
        public static int width => 1920;
        public static int height => 1080;
    }

    public static class Application
    {
        /// <summary>
        /// This is always Android here, while Unity reports the platform the player runs on.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.Android;

        /// <summary>
        /// The path comes from UNITY_PERSISTENT_DATA_PATH when that is set and not empty, else from
        /// a folder under the system temp path; Unity picks a per-application folder for each
        /// platform.
        /// </summary>
        public static string persistentDataPath =>
            Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH") is string p && p.Length > 0 ? p
            : Path.Combine(Path.GetTempPath(), "stickman-unity-standin");

        public static void OpenURL(string url)
        {
        }

        public static void Quit()
        {
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            EngineHost.Log(message == null ? "Null" : message.ToString());
        }

        public static void LogError(object message)
        {
            // Unity keeps the text as it is and marks the entry as an error; here the kind becomes
            // an "Error: " prefix on the text.
            EngineHost.Log("Error: " + message);
        }

        /// <summary>
        /// This is internal here, though public in Unity, and the warning kind becomes a "Warning:
        /// " prefix on the text.
        /// </summary>
        internal static void LogWarning(object message)
        {
            EngineHost.Log("Warning: " + message);
        }

        /// <summary>
        /// The context is ignored here, while Unity links the message to that object so it can be
        /// highlighted in the Editor.
        /// </summary>
        public static void LogError(object message, Object context)
        {
            LogError(message);
        }
    }
}

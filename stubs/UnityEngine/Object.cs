// Stand-in for UnityEngine.Object and UnityEngine.ScriptableObject: Unity's null semantics for destroyed objects,
// name, Instantiate (whole hierarchy cloned, serialized fields copied, references inside the clone remapped),
// Destroy (end of frame, optional delay), DontDestroyOnLoad, FindObjectOfType.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Object
    {
        internal string m_Name = "";
        internal bool m_Destroyed;

        public string name
        {
            get { return (this is Component c && (object)c.m_GameObject != null ? c.m_GameObject : this).m_Name; }
            set { (this is Component c && (object)c.m_GameObject != null ? c.m_GameObject : this).m_Name = value; }
        }

        internal static bool IsNull(Object o)
        {
            return (object)o == null || o.m_Destroyed;
        }

        public static bool operator ==(Object x, Object y)
        {
            bool xn = IsNull(x), yn = IsNull(y);
            return xn || yn ? xn && yn : ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !(x == y);
        }

        public static implicit operator bool(Object exists)
        {
            return !IsNull(exists);
        }

        public override bool Equals(object other)
        {
            return (other == null || other is Object) && this == (Object)other;
        }

        public override int GetHashCode()
        {
            return RuntimeHelpers.GetHashCode(this);
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0f);
        }

        public static void Destroy(Object obj, float t)
        {
            if (!IsNull(obj))
            {
                EngineHost.s_Destroys.Add(new KeyValuePair<Object, double>(obj, Time.s_Time + Math.Max(0f, t)));
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.m_GameObject;
            if (IsNull(go))
            {
                return;
            }
            if (go.transform.m_Parent != null)
            {
                Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects.");
                return;
            }
            go.m_DontDestroy = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return (T)FindObjectOfType(typeof(T));
        }

        /// <summary>
        /// Only GameObjects in the scene list and their components are searched, so a
        /// ScriptableObject instance is never found here, though Unity's FindObjectOfType also
        /// returns loaded ScriptableObjects.
        /// </summary>
        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject go in EngineHost.s_GameObjects.ToArray())
            {
                if (go.m_Destroyed || !go.activeInHierarchy)
                {
                    continue;
                }
                if (type.IsInstanceOfType(go))
                {
                    return go;
                }
                foreach (Component c in go.m_Components)
                {
                    if (type.IsInstanceOfType(c) && !c.m_Destroyed)
                    {
                        return c;
                    }
                }
            }
            return null;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Cloner.Clone(original, null, false, default, default);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return (T)Cloner.Clone(original, parent, false, default, default);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)Cloner.Clone(original, null, true, position, rotation);
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            return (T)CreateInstance(typeof(T));
        }

        public static ScriptableObject CreateInstance(Type type)
        {
            // No Awake or OnEnable message is sent to the new instance here, whereas Unity's
            // CreateInstance calls both.
            return (ScriptableObject)Activator.CreateInstance(type, true);
        }
    }

    // Copies what Unity serializes: user fields that are public or [SerializeField] (not static, readonly or
    // [NonSerialized]) of serializable types; every instance field of engine stand-in types (namespace UnityEngine*).
    // Objects inside the cloned hierarchy are remapped to their clones, delegates bound to them too.
    static class Cloner
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic |
            BindingFlags.DeclaredOnly;
        static readonly HashSet<Type> s_Core = new HashSet<Type> { typeof(object), typeof(Object), typeof(Component),
            typeof(Behaviour), typeof(MonoBehaviour), typeof(Transform), typeof(RectTransform), typeof(GameObject),
            typeof(ScriptableObject) };

        internal static Object Clone(Object original, Transform parent, bool place, Vector3 pos, Quaternion rot)
        {
            if (Object.IsNull(original))
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            var map = new Dictionary<Object, Object>();
            GameObject srcRoot = original as GameObject ?? (original as Component)?.gameObject;
            if (srcRoot == null)
            {
                Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
                map[original] = copy;
                CopyFields(original, copy, map, 0);
                copy.name = original.name + "(Clone)";
                return copy;
            }
            GameObject root;
            EngineHost.s_Suspend++;
            try
            {
                root = CloneTree(srcRoot, map);
                foreach (KeyValuePair<Object, Object> pair in map)
                {
                    if (pair.Key is Component && !(pair.Key is Transform))
                    {
                        CopyFields(pair.Key, pair.Value, map, 0);
                    }
                }
                root.m_Name = srcRoot.m_Name + "(Clone)";
                if (parent != null)
                {
                    root.transform.SetParent(parent, false);
                }
                if (place)
                {
                    root.transform.position = pos;
                    root.transform.rotation = rot;
                }
            }
            finally
            {
                EngineHost.s_Suspend--;
            }
            EngineHost.Activate(root);
            return map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
        {
            Transform st = src.transform;
            var go = new GameObject(src.m_Name, st is RectTransform ? new[] { typeof(RectTransform) } : null);
            go.m_ActiveSelf = src.m_ActiveSelf;
            go.tag = src.tag;
            go.layer = src.layer;
            Transform t = go.transform;
            t.m_LocalPosition = st.m_LocalPosition;
            t.m_LocalRotation = st.m_LocalRotation;
            t.m_LocalScale = st.m_LocalScale;
            if (st is RectTransform srt)
            {
                ((RectTransform)t).sizeDelta = srt.sizeDelta;
            }
            map[src] = go;
            map[st] = t;
            for (int i = 1; i < src.m_Components.Count; i++)
            {
                Component c = src.m_Components[i];
                var cc = (Component)Activator.CreateInstance(c.GetType(), true);
                if (c is Behaviour b)
                {
                    ((Behaviour)cc).m_Enabled = b.m_Enabled;
                }
                go.Attach(cc);
                map[c] = cc;
            }
            foreach (Transform child in st.m_Children)
            {
                GameObject cg = CloneTree(child.gameObject, map);
                cg.transform.m_Parent = t;
                t.m_Children.Add(cg.transform);
            }
            return go;
        }

        static void CopyFields(object src, object dst, Dictionary<Object, Object> map, int depth)
        {
            for (Type t = src.GetType(); t != null && !s_Core.Contains(t); t = t.BaseType)
            {
                bool engine = IsEngine(t);
                foreach (FieldInfo f in t.GetFields(Fields))
                {
                    if (engine || IsSerialized(f))
                    {
                        f.SetValue(dst, CloneValue(f.GetValue(src), map, depth));
                    }
                }
            }
        }

        static bool IsEngine(Type t)
        {
            return t.Namespace != null && t.Namespace.StartsWith("UnityEngine", StringComparison.Ordinal);
        }

        internal static bool IsSerialized(FieldInfo f)
        {
            return !f.IsStatic && !f.IsInitOnly && !f.IsNotSerialized &&
                (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && IsSerializable(f.FieldType);
        }

        static bool IsSerializable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || t.IsValueType)
            {
                return true;
            }
            // An array or List whose element is itself an array or List counts as serializable
            // here, so such fields are copied into the clone. Unity does not serialize these
            // nested collections, so its clone keeps whatever the constructor set.
            if (t.IsArray)
            {
                return t.GetArrayRank() == 1 && IsSerializable(t.GetElementType());
            }
            if (t.IsGenericType)
            {
                return t.GetGenericTypeDefinition() == typeof(List<>) && IsSerializable(t.GetGenericArguments()[0]);
            }
            return !t.IsAbstract && !t.IsInterface && !typeof(Delegate).IsAssignableFrom(t) &&
                (t.IsSerializable || IsEngine(t));
        }

        static object CloneValue(object v, Dictionary<Object, Object> map, int depth)
        {
            // A null field of a serializable class type stays null in the clone here. Unity's
            // serializer has no null for such classes and gives the clone a new default instance
            // instead.
            if (v == null || v is string)
            {
                return v;
            }
            if (v is Object o)
            {
                return map.TryGetValue(o, out Object m) ? m : o;
            }
            Type t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || depth > 10)
            {
                return v;
            }
            if (v is Delegate d)
            {
                Delegate[] list = d.GetInvocationList();
                for (int i = 0; i < list.Length; i++)
                {
                    if (list[i].Target is Object target && map.TryGetValue(target, out Object mt))
                    {
                        list[i] = Delegate.CreateDelegate(list[i].GetType(), mt, list[i].Method);
                    }
                }
                return Delegate.Combine(list);
            }
            if (v is Array a)
            {
                if (a.Rank != 1)
                {
                    return v;
                }
                Array na = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++)
                {
                    na.SetValue(CloneValue(a.GetValue(i), map, depth + 1), i);
                }
                return na;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var nl = (IList)Activator.CreateInstance(t);
                foreach (object item in (IList)v)
                {
                    nl.Add(CloneValue(item, map, depth + 1));
                }
                return nl;
            }
            if (t.IsValueType)
            {
                if (IsEngine(t) || t.Namespace != null && t.Namespace.StartsWith("System", StringComparison.Ordinal))
                {
                    return v;
                }
                object box = RuntimeHelpers.GetObjectValue(v);
                CopyFields(v, box, map, depth + 1);
                return box;
            }
            if (IsSerializable(t) && !t.IsGenericType)
            {
                object n = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                    null, Type.EmptyTypes, null) != null ? Activator.CreateInstance(t, true)
                    : RuntimeHelpers.GetUninitializedObject(t);
                CopyFields(v, n, map, depth + 1);
                return n;
            }
            return v;
        }
    }
}

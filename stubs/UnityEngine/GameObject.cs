// Stand-in for UnityEngine.GameObject, Component and Behaviour: components (AddComponent with [RequireComponent]
// first, GetComponent(s)(InChildren/InParent)), activeSelf/activeInHierarchy with OnEnable/OnDisable, tag, layer,
// Find/FindGameObjectWithTag(s) over live active scene objects (prefabs excluded), SendMessage.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_ActiveSelf = true;
        internal bool m_IsPrefab;
        internal bool m_DontDestroy;
        string m_Tag = "Untagged";

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, null)
        {
        }

        public GameObject(string name, params Type[] components)
        {
            m_Name = name;
            bool rect = components != null && Array.IndexOf(components, typeof(RectTransform)) >= 0;
            Attach(rect ? new RectTransform() : new Transform());
            EngineHost.s_GameObjects.Add(this);
            if (components != null)
            {
                foreach (Type c in components)
                {
                    if (!typeof(Transform).IsAssignableFrom(c))
                    {
                        AddComponent(c);
                    }
                }
            }
        }

        public Transform transform => (Transform)m_Components[0];
        public GameObject gameObject => this;
        public bool activeSelf => m_ActiveSelf;

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = transform; ; t = t.m_Parent)
                {
                    if (!t.m_GameObject.m_ActiveSelf)
                    {
                        return false;
                    }
                    if (t.m_Parent == null)
                    {
                        return !t.m_GameObject.m_IsPrefab;
                    }
                }
            }
        }

        internal bool ActiveChain
        {
            get
            {
                for (Transform t = transform; t != null; t = t.m_Parent)
                {
                    if (!t.m_GameObject.m_ActiveSelf)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        public string tag
        {
            get { return m_Tag; }
            // Any string is stored as the tag here, while Unity throws when the tag is not defined
            // in the project's tag list.
            set { m_Tag = value ?? "Untagged"; }
        }

        /// <summary>
        /// Any int is kept, while Unity refuses a layer outside 0 to 31 with an error.
        /// </summary>
        public int layer { get; set; }

        public bool CompareTag(string tag)
        {
            return m_Tag == tag;
        }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value)
            {
                return;
            }
            bool was = activeInHierarchy;
            m_ActiveSelf = value;
            if (was != activeInHierarchy)
            {
                if (value)
                {
                    EngineHost.Activate(this);
                }
                else
                {
                    EngineHost.Deactivate(this);
                }
            }
        }

        internal void Attach(Component c)
        {
            c.m_GameObject = this;
            m_Components.Add(c);
            if (c is MonoBehaviour mb)
            {
                EngineHost.s_Behaviours.Add(mb);
            }
            else if (c is Rigidbody2D rb)
            {
                EngineHost.s_Bodies.Add(rb);
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            foreach (RequireComponent r in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (r.m_Type0 != null && GetComponent(r.m_Type0) == null)
                {
                    AddComponent(r.m_Type0);
                }
            }
            if (typeof(Transform).IsAssignableFrom(componentType))
            {
                return componentType == typeof(RectTransform) ? ToRectTransform() : transform;
            }
            var c = (Component)Activator.CreateInstance(componentType, true);
            Attach(c);
            if (c is MonoBehaviour mb && EngineHost.s_Suspend == 0 && activeInHierarchy)
            {
                mb.AwakeAndEnable();
            }
            return c;
        }

        RectTransform ToRectTransform()
        {
            Transform old = transform;
            if (old is RectTransform r)
            {
                return r;
            }
            var rt = new RectTransform { m_GameObject = this, m_Parent = old.m_Parent, m_LocalPosition = old.m_LocalPosition,
                m_LocalRotation = old.m_LocalRotation, m_LocalScale = old.m_LocalScale };
            rt.m_Children.AddRange(old.m_Children);
            foreach (Transform child in rt.m_Children)
            {
                child.m_Parent = rt;
            }
            if (old.m_Parent != null)
            {
                old.m_Parent.m_Children[old.m_Parent.m_Children.IndexOf(old)] = rt;
            }
            m_Components[0] = rt;
            old.m_Destroyed = true;
            return rt;
        }

        /// <summary>
        /// This overload is internal here, while Unity's GetComponent(Type) is public.
        /// </summary>
        internal Component GetComponent(Type type)
        {
            foreach (Component c in m_Components)
            {
                if (type.IsInstanceOfType(c))
                {
                    return c;
                }
            }
            return null;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in m_Components)
            {
                if (c is T t)
                {
                    return t;
                }
            }
            return default;
        }

        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (Component c in m_Components)
            {
                if (c is T t)
                {
                    list.Add(t);
                }
            }
            return list.ToArray();
        }

        internal void CollectInChildren<T>(List<T> list, bool first)
        {
            if (!m_ActiveSelf || first && list.Count > 0)
            {
                return;
            }
            foreach (Component c in m_Components)
            {
                if (c is T t)
                {
                    list.Add(t);
                    if (first)
                    {
                        return;
                    }
                }
            }
            foreach (Transform child in transform.m_Children.ToArray())
            {
                child.m_GameObject.CollectInChildren(list, first);
            }
        }

        public T GetComponentInChildren<T>()
        {
            var list = new List<T>();
            if (ActiveChain)
            {
                CollectInChildren(list, true);
            }
            return list.Count > 0 ? list[0] : default;
        }

        public T[] GetComponentsInChildren<T>()
        {
            var list = new List<T>();
            if (ActiveChain)
            {
                CollectInChildren(list, false);
            }
            return list.ToArray();
        }

        /// <summary>
        /// This is internal on GameObject here, while Unity's GameObject.GetComponentInParent is
        /// public.
        /// </summary>
        internal T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.m_Parent)
            {
                if (t.m_GameObject.ActiveChain && t.m_GameObject.GetComponent<T>() is T found && found != null)
                {
                    return found;
                }
            }
            return default;
        }

        internal void SendMessage(string methodName, object value)
        {
            bool received = false;
            foreach (Component c in m_Components.ToArray())
            {
                if (c is MonoBehaviour mb && !mb.m_Destroyed)
                {
                    received |= EngineHost.Send(mb, methodName, value);
                }
            }
            if (!received)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        static IEnumerable<GameObject> Live()
        {
            foreach (GameObject go in EngineHost.s_GameObjects.ToArray())
            {
                if (!go.m_Destroyed && go.activeInHierarchy)
                {
                    yield return go;
                }
            }
        }

        /// <summary>
        /// The whole name is compared to each object's name. A path such as "Parent/Child", which
        /// Unity's Find follows down the hierarchy, finds nothing here unless an object has that
        /// literal name.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in Live())
            {
                if (go.m_Name == name)
                {
                    return go;
                }
            }
            return null;
        }

        /// <summary>
        /// A tag that is not defined simply matches nothing here, giving null, while Unity throws
        /// for it.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject go in Live())
            {
                if (go.m_Tag == tag)
                {
                    return go;
                }
            }
            return null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            var list = new List<GameObject>();
            foreach (GameObject go in Live())
            {
                if (go.m_Tag == tag)
                {
                    list.Add(go);
                }
            }
            return list.ToArray();
        }
    }

    public class Component : Object
    {
        internal GameObject m_GameObject;

        public GameObject gameObject => m_GameObject;
        public Transform transform => m_GameObject.transform;

        public bool CompareTag(string tag)
        {
            return m_GameObject.CompareTag(tag);
        }

        public T GetComponent<T>()
        {
            return m_GameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return m_GameObject.GetComponentInChildren<T>();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return m_GameObject.GetComponentsInChildren<T>();
        }

        public T GetComponentInParent<T>()
        {
            return m_GameObject.GetComponentInParent<T>();
        }

        public void SendMessage(string methodName, object value = null)
        {
            m_GameObject.SendMessage(methodName, value);
        }
    }

    public class Behaviour : Component
    {
        internal bool m_Enabled = true;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value)
                {
                    return;
                }
                m_Enabled = value;
                if (this is MonoBehaviour mb && !mb.m_Destroyed)
                {
                    if (value)
                    {
                        if (mb.m_Awoken && EngineHost.s_Suspend == 0 && m_GameObject.activeInHierarchy)
                        {
                            mb.AwakeAndEnable();
                        }
                    }
                    else
                    {
                        mb.Disable();
                    }
                }
            }
        }
    }
}

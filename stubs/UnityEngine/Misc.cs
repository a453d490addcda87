// Stand-in for UnityEngine.LayerMask (layer table), AnimationCurve, Keyframe and the enums Space, TextAnchor,
// RuntimePlatform; also the empty namespaces UnityEngine.Serialization and UnityEditor.
// Stand-in API: LayerMask.SetLayerName(int layer, string name) names a game layer (project settings; kept by
// EngineHost.Reset).
using System.Collections.Generic;

namespace UnityEngine
{
    public struct LayerMask
    {
        static readonly string[] s_Names = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null,
            null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null,
            null, null, null, null, null, null, null, null };

        int m_Mask;

        public int value
        {
            get { return m_Mask; }
            set { m_Mask = value; }
        }

        public static void SetLayerName(int layer, string layerName)
        {
            s_Names[layer] = string.IsNullOrEmpty(layerName) ? null : layerName;
        }

        public static int NameToLayer(string layerName) => layerName == null ? -1 : System.Array.IndexOf(s_Names, layerName);

        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            foreach (string n in layerNames)
            {
                int layer = NameToLayer(n);
                if (layer != -1)
                {
                    mask |= 1 << layer;
                }
            }
            return mask;
        }

        public static implicit operator int(LayerMask mask) => mask.m_Mask;

        public static implicit operator LayerMask(int intVal)
        {
            LayerMask m;
            m.m_Mask = intVal;
            return m;
        }
    }

    public struct Keyframe
    {
        public float time;
        public float value;

        public Keyframe(float time, float value)
        {
            this.time = time;
            this.value = value;
        }
    }

    [System.Serializable]
    public class AnimationCurve
    {
        [SerializeField] List<Keyframe> m_Keys;

        public AnimationCurve() : this(new Keyframe[0])
        {
        }

        public AnimationCurve(params Keyframe[] keys)
        {
            m_Keys = new List<Keyframe>(keys ?? new Keyframe[0]);
            m_Keys.Sort((p, q) => p.time.CompareTo(q.time));
        }

        /// <summary>
        /// Values between keys are interpolated in a straight line here. Unity's AnimationCurve
        /// shapes each segment with the keys' tangents, which these keyframes lack, so results
        /// between keys differ from Unity's unless Unity's tangents make that segment straight.
        /// </summary>
        public float Evaluate(float time)
        {
            if (m_Keys == null || m_Keys.Count == 0)
            {
                return 0f;
            }
            if (time <= m_Keys[0].time)
            {
                return m_Keys[0].value;
            }
            for (int i = 1; i < m_Keys.Count; i++)
            {
                Keyframe k0 = m_Keys[i - 1];
                Keyframe k1 = m_Keys[i];
                if (time <= k1.time)
                {
                    return k1.time > k0.time ? Mathf.LerpUnclamped(k0.value, k1.value, (time - k0.time) / (k1.time - k0.time)) : k1.value;
                }
            }
            return m_Keys[m_Keys.Count - 1].value;
        }
    }

    public enum Space
    {
        World = 0,
        Self = 1
    }

    public enum TextAnchor
    {
        UpperLeft = 0,
        UpperCenter = 1,
        UpperRight = 2,
        MiddleLeft = 3,
        MiddleCenter = 4,
        MiddleRight = 5,
        LowerLeft = 6,
        LowerCenter = 7,
        LowerRight = 8
    }

    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13,
        LinuxEditor = 16
    }
}

namespace UnityEngine.Serialization
{
}

namespace UnityEditor
{
}

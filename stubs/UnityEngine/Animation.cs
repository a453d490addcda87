// Stand-in for UnityEngine.Animator, AnimatorClipInfo, AnimationClip and Motion: the animator keeps its parameters and
// plays nothing. Stand-in API: Animator.currentClip (the clip reported as playing on every layer, set by the host);
// GetBool also reads a trigger's state (a trigger stays set until ResetTrigger or Rebind, as no transition uses it).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Motion : Object
    {
    }

    public sealed class AnimationClip : Motion
    {
        float m_FrameRate = 60f;

        public float frameRate
        {
            get { return m_FrameRate; }
            set { m_FrameRate = value; }
        }
    }

    public struct AnimatorClipInfo
    {
        AnimationClip m_Clip;

        public AnimatorClipInfo(AnimationClip clip)
        {
            m_Clip = clip;
        }

        public AnimationClip clip => m_Clip;
    }

    public class Animator : Behaviour
    {
        List<string> m_SetParameters = new List<string>();
        AnimationClip m_CurrentClip;

        public AnimationClip currentClip
        {
            get { return m_CurrentClip; }
            set { m_CurrentClip = value; }
        }

        public void SetBool(string name, bool value)
        {
            m_SetParameters.Remove(name);
            if (value)
            {
                m_SetParameters.Add(name);
            }
        }

        public bool GetBool(string name) => m_SetParameters.Contains(name);

        public void SetTrigger(string name) => SetBool(name, true);

        public void ResetTrigger(string name) => SetBool(name, false);

        public void Rebind()
        {
            m_SetParameters.Clear();
        }

        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex)
        {
            return m_CurrentClip == null ? new AnimatorClipInfo[0] : new[] { new AnimatorClipInfo(m_CurrentClip) };
        }
    }
}

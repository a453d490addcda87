// Stand-in for UnityEngine.AudioClip and AudioSource: state only, nothing is heard. A played clip counts as playing for
// its length (unscaled time, divided by pitch) unless it loops; PlayOneShot does nothing.
using System;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        float m_Length;

        AudioClip()
        {
        }

        public float length => m_Length;

        /// <summary>
        /// No argument is checked here, while Unity's Create rejects a length, channel count or
        /// frequency below 1; a frequency of 0 gives a non-finite length.
        /// </summary>
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, m_Length = (float)lengthSamples / frequency };
        }
    }

    public sealed class AudioSource : Behaviour
    {
        AudioClip m_Clip;
        bool m_Loop;
        bool m_Mute;
        float m_Pitch = 1f;
        float m_Volume = 1f;
        bool m_Playing;
        float m_PlayStart;

        public AudioClip clip
        {
            get { return m_Clip; }
            set { m_Clip = value; }
        }

        public bool loop
        {
            get { return m_Loop; }
            set { m_Loop = value; }
        }

        public bool mute
        {
            get { return m_Mute; }
            set { m_Mute = value; }
        }

        public float pitch
        {
            get { return m_Pitch; }
            set { m_Pitch = value; }
        }

        public float volume
        {
            get { return m_Volume; }
            set { m_Volume = Mathf.Clamp01(value); }
        }

        public bool isPlaying
        {
            get
            {
                if (!m_Playing || m_Clip == null)
                {
                    return false;
                }
                return m_Loop || m_Pitch == 0f || Time.unscaledTime - m_PlayStart < m_Clip.length / Math.Abs(m_Pitch);
            }
        }

        public void Play()
        {
            m_Playing = true;
            m_PlayStart = Time.unscaledTime;
        }

        public void PlayOneShot(AudioClip clip)
        {
        }

        public void Stop()
        {
            m_Playing = false;
        }
    }
}

// Stand-in for UnityEngine.ParticleSystem (+ MainModule, Particle): nothing is emitted or drawn, but the system keeps
// its play state on game time: it plays on enable (playOnAwake), is playing for main.duration (forever when
// main.loop) and alive startLifetime longer; Simulate advances it and pauses it, as in Unity. GetParticles and
// SetParticles work on an internal particle array. It derives from MonoBehaviour here only to receive OnEnable.
using System;

namespace UnityEngine
{
    public sealed class ParticleSystem : MonoBehaviour
    {
        /// <summary>
        /// Holds only a position here; Unity's Particle also has velocity, lifetime, color, size
        /// and rotation.
        /// </summary>
        public struct Particle
        {
            Vector3 m_Position;

            public Vector3 position
            {
                get { return m_Position; }
                set { m_Position = value; }
            }
        }

        /// <summary>
        /// Only four settings here; in Unity the main module also holds startLifetime, startSize,
        /// startSpeed and many more, which this stub keeps only as the system's own properties.
        /// </summary>
        public struct MainModule
        {
            readonly ParticleSystem m_System;

            internal MainModule(ParticleSystem system)
            {
                m_System = system;
            }

            public int maxParticles
            {
                get { return m_System.m_MaxParticles; }
                set { m_System.m_MaxParticles = value; }
            }

            public float duration
            {
                get { return m_System.m_Duration; }
                set { m_System.m_Duration = value; }
            }

            public bool loop
            {
                get { return m_System.m_Loop; }
                set { m_System.m_Loop = value; }
            }

            public bool playOnAwake
            {
                get { return m_System.m_PlayOnAwake; }
                set { m_System.m_PlayOnAwake = value; }
            }
        }

        int m_MaxParticles = 1000;
        float m_Duration = 5f;
        bool m_Loop = true;
        bool m_PlayOnAwake = true;
        float m_StartLifetime = 5f;
        float m_StartSize = 1f;
        float m_StartSpeed = 5f;
        bool m_EnableEmission = true;
        Particle[] m_Particles = new Particle[0];
        bool m_Started;
        bool m_Stopped;
        bool m_Paused;
        float m_Elapsed;
        float m_ResumedAt;
        float m_StoppedAt;

        public MainModule main => new MainModule(this);

        public float startLifetime
        {
            get { return m_StartLifetime; }
            set { m_StartLifetime = value; }
        }

        public float startSize
        {
            get { return m_StartSize; }
            set { m_StartSize = value; }
        }

        public float startSpeed
        {
            get { return m_StartSpeed; }
            set { m_StartSpeed = value; }
        }

        public bool enableEmission
        {
            get { return m_EnableEmission; }
            set { m_EnableEmission = value; }
        }

        /// <summary>
        /// Private here, unlike Unity, where time is a public property that can also be set.
        /// </summary>
        float time => m_Elapsed + (m_Paused ? 0f : Time.time - m_ResumedAt);

        public bool isPlaying => m_Started && !m_Stopped && !m_Paused && (m_Loop || time < m_Duration);

        void OnEnable()
        {
            if (m_PlayOnAwake)
            {
                Clear(false);
                Restart(0f, false);
            }
        }

        void Restart(float elapsed, bool paused)
        {
            m_Started = true;
            m_Stopped = false;
            m_Paused = paused;
            m_Elapsed = elapsed;
            m_ResumedAt = Time.time;
        }

        ParticleSystem[] Systems(bool withChildren) => withChildren ? GetComponentsInChildren<ParticleSystem>() : new[] { this };

        public void Play(bool withChildren = true)
        {
            foreach (ParticleSystem ps in Systems(withChildren))
            {
                if (ps.m_Paused && ps.m_Started && !ps.m_Stopped)
                {
                    ps.Restart(ps.m_Elapsed, false);
                }
                else if (!ps.isPlaying)
                {
                    ps.Restart(0f, false);
                }
            }
        }

        public void Stop(bool withChildren = true)
        {
            foreach (ParticleSystem ps in Systems(withChildren))
            {
                if (ps.m_Started && !ps.m_Stopped)
                {
                    ps.m_StoppedAt = Time.time - (ps.m_Loop ? 0f : Math.Max(0f, ps.time - ps.m_Duration));
                    ps.m_Stopped = true;
                }
            }
        }

        public void Clear(bool withChildren = true)
        {
            foreach (ParticleSystem ps in Systems(withChildren))
            {
                ps.m_Particles = new Particle[0];
                if (ps.m_Stopped || !ps.m_Started)
                {
                    ps.m_Started = false;
                }
            }
        }

        public void Simulate(float t, bool withChildren, bool restart)
        {
            foreach (ParticleSystem ps in Systems(withChildren))
            {
                ps.Restart(restart || !ps.m_Started || ps.m_Stopped ? t : ps.time + t, true);
            }
        }

        public bool IsAlive(bool withChildren = true)
        {
            foreach (ParticleSystem ps in Systems(withChildren))
            {
                if (ps.m_Started && (ps.m_Stopped ? Time.time - ps.m_StoppedAt < ps.m_StartLifetime
                    : ps.m_Loop || ps.time < ps.m_Duration + ps.m_StartLifetime))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Nothing is emitted here, so this returns 0 until SetParticles has stored particles; in
        /// Unity the count is that of the live emitted ones.
        /// </summary>
        public int GetParticles(Particle[] particles)
        {
            int n = Math.Min(particles.Length, m_Particles.Length);
            Array.Copy(m_Particles, particles, n);
            return n;
        }

        public void SetParticles(Particle[] particles, int size)
        {
            m_Particles = new Particle[Math.Min(Math.Min(size, particles.Length), m_MaxParticles)];
            Array.Copy(particles, m_Particles, m_Particles.Length);
        }
    }
}

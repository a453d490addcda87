// Stand-in for UnityEngine.MonoBehaviour (lifecycle state, coroutines, Invoke/InvokeRepeating/CancelInvoke, print)
// and the yield instructions: YieldInstruction, WaitForSeconds (game time), CustomYieldInstruction,
// WaitForSecondsRealtime (unscaled time), WaitUntil, Coroutine, AsyncOperation.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool m_Awoken;
        internal bool m_OnEnabled;
        internal bool m_Started;
        internal bool m_StartQueued;

        internal void AwakeAndEnable()
        {
            if (!m_Awoken)
            {
                m_Awoken = true;
                EngineHost.Send(this, "Awake", null);
            }
            if (m_Destroyed || !m_Enabled || m_OnEnabled || !m_GameObject.activeInHierarchy)
            {
                return;
            }
            m_OnEnabled = true;
            if (!m_StartQueued)
            {
                m_StartQueued = true;
                EngineHost.s_PendingStart.Add(this);
            }
            EngineHost.Send(this, "OnEnable", null);
        }

        internal void Disable()
        {
            if (m_OnEnabled)
            {
                m_OnEnabled = false;
                EngineHost.Send(this, "OnDisable", null);
            }
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null)
            {
                return null;
            }
            if (m_Destroyed || !m_GameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            var c = new Coroutine(this, routine);
            EngineHost.s_Coroutines.Add(c);
            c.Run();
            return c;
        }

        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo m = EngineHost.FindMessage(GetType(), methodName);
            return m == null ? null : StartCoroutine(m.Invoke(this, null) as IEnumerator);
        }

        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine c in EngineHost.s_Coroutines.ToArray())
            {
                if (c.m_Owner == this && c.m_Root == routine)
                {
                    c.Stop();
                }
            }
        }

        public void StopCoroutine(Coroutine routine)
        {
            routine?.Stop();
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in EngineHost.s_Coroutines.ToArray())
            {
                if (c.m_Owner == this)
                {
                    c.Stop();
                }
            }
        }

        public void Invoke(string methodName, float time)
        {
            EngineHost.s_Invokes.Add(new EngineHost.Invocation { target = this, method = methodName, due = Time.s_Time + time });
        }

        // As Unity: a rate of 0 or less is a one-shot Invoke; a rate in (0, 1e-5] is refused with an error.
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            if (repeatRate > 0f && repeatRate <= 1e-5f)
            {
                Debug.LogError("Invoke repeat rate has to be larger than 0.00001F");
                return;
            }
            EngineHost.s_Invokes.Add(new EngineHost.Invocation { target = this, method = methodName, due = Time.s_Time + time,
                rate = Math.Max(repeatRate, 0f) });
        }

        public void CancelInvoke()
        {
            EngineHost.s_Invokes.RemoveAll(i => i.target == (object)this);
        }

        public void CancelInvoke(string methodName)
        {
            EngineHost.s_Invokes.RemoveAll(i => i.target == (object)this && i.method == methodName);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;

        public WaitForSeconds(float seconds)
        {
            m_Seconds = seconds;
        }
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;

        public bool MoveNext()
        {
            return keepWaiting;
        }

        public void Reset()
        {
        }
    }

    public sealed class WaitForSecondsRealtime : CustomYieldInstruction
    {
        readonly float m_Time;
        double m_Until = -1;

        public WaitForSecondsRealtime(float time)
        {
            m_Time = time;
        }

        public override bool keepWaiting
        {
            get
            {
                if (m_Until < 0)
                {
                    m_Until = Time.s_Unscaled + m_Time;
                }
                bool wait = Time.s_Unscaled < m_Until - 1e-6;
                if (!wait)
                {
                    m_Until = -1;
                }
                return wait;
            }
        }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> m_Predicate;

        public WaitUntil(Func<bool> predicate)
        {
            m_Predicate = predicate;
        }

        public override bool keepWaiting => !m_Predicate();
    }

    public class AsyncOperation : YieldInstruction
    {
        /// <summary>
        /// Only completion is modelled here, while Unity's AsyncOperation also has progress,
        /// priority, allowSceneActivation and a completed event.
        /// </summary>
        internal bool m_Done;

        public bool isDone => m_Done;
    }

    // A running coroutine: a stack of enumerators (a yielded IEnumerator runs nested) and what the top one waits for.
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour m_Owner;
        internal readonly IEnumerator m_Root;
        internal bool m_Done;
        readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        object m_Wait;
        int m_Frame = -1;
        double m_Until;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            m_Owner = owner;
            m_Root = routine;
            m_Stack.Push(routine);
        }

        internal void Stop()
        {
            m_Done = true;
        }

        bool Waiting()
        {
            switch (m_Wait)
            {
                case Coroutine c:
                    return !c.m_Done;
                case AsyncOperation op:
                    return !op.m_Done;
                case WaitForSeconds _:
                    return Time.frameCount <= m_Frame || Time.s_Time < m_Until - 1e-6;
                // Any other yielded object, null included, resumes on a later frame's run. Unity
                // resumes WaitForEndOfFrame at the end of the current frame and WaitForFixedUpdate
                // after the next physics step, which this stub does not tell apart.
                default:
                    return Time.frameCount <= m_Frame;
            }
        }

        internal void Run()
        {
            while (!m_Done)
            {
                if (m_Frame >= 0)
                {
                    if (Waiting())
                    {
                        return;
                    }
                    m_Wait = null;
                    m_Frame = -1;
                }
                IEnumerator top = m_Stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    EngineHost.Report(e, m_Owner, "coroutine");
                    m_Done = true;
                    return;
                }
                if (!more)
                {
                    m_Stack.Pop();
                    if (m_Stack.Count == 0)
                    {
                        m_Done = true;
                        foreach (Coroutine c in EngineHost.s_Coroutines.ToArray())
                        {
                            if (c.m_Wait == this && !c.m_Done)
                            {
                                c.Run();
                            }
                        }
                    }
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested)
                {
                    m_Stack.Push(nested);
                    continue;
                }
                m_Wait = y;
                m_Frame = Time.frameCount;
                if (y is WaitForSeconds w)
                {
                    m_Until = Time.s_Time + w.m_Seconds;
                }
            }
        }
    }
}

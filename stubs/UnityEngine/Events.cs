// Stand-in for UnityEngine.Events (UnityAction, UnityEventBase, UnityEvent) and UnityEngine.EventSystems
// (UIBehaviour, IEventSystemHandler, IPointerClickHandler). A UnityEvent keeps its listeners in a List field.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    [Serializable]
    public abstract class UnityEventBase
    {
        [SerializeField] protected List<UnityAction> m_Calls = new List<UnityAction>();
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call)
        {
            m_Calls.Add(call);
        }

        public void RemoveListener(UnityAction call)
        {
            m_Calls.RemoveAll(c => c == call);
        }

        /// <summary>
        /// Only listeners added by AddListener run here, while Unity's Invoke also runs calls set
        /// up in the Inspector.
        /// </summary>
        public void Invoke()
        {
            foreach (UnityAction call in m_Calls.ToArray())
            {
                call();
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler
    {
    }

    public interface IPointerClickHandler : IEventSystemHandler
    {
    }

    public abstract class UIBehaviour : MonoBehaviour
    {
    }
}

/*
 * MonoBehaviour exposing a virtual PauseButtonAction whose body runs no code.
 */
using UnityEngine;

namespace MoreMountains.CorgiEngine
{
	public class PauseButton : MonoBehaviour {
		
		public virtual void PauseButtonAction()
		{
        
		}
	}
}

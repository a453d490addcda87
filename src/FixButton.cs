/*
 * UI callback that forwards the fix-wall request to GameManager.
 */
using UnityEngine;

	public class FixButton : MonoBehaviour {

		public virtual void FixWallButtonAction()
		{
			PersistentSingleton<GameManager>.Instance.FixWall();
        
		}
	}

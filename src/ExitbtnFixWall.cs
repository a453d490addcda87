/*
 * UI callback that forwards the wall-fix exit action to GameManager.
 */
using UnityEngine;


    public class ExitbtnFixWall :MonoBehaviour {

	public virtual void ExitbtnFixWallAction ()
	{
		PersistentSingleton<GameManager>.Instance.btnXFixWallAction();
       
	}
       
}

/*
 * Restart button handler that reloads the current scene through GameManager, with no click sound.
 */
using UnityEngine;

public class btnRestartInRaceFinish : MonoBehaviour {

	public virtual void reset()
	{
		PersistentSingleton<GameManager>.Instance.LoadCurrentScene ();

	}

}

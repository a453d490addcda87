/*
 * Pressing gas starts the game through GameManager if it is not already running, then forwards the
 * press to InputManager, while releasing only forwards the release.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class btnRunGame : MonoBehaviour {

	public virtual void RunGame()
	{
		if (!PersistentSingleton<GameManager>.Instance.isRunGame) 
		{
			PersistentSingleton<GameManager>.Instance.StartPlayerGame();
        }
			
	}


    public void InputGas()
    {
       RunGame();
        InputManager.Instance.InputGas();
        
    }

   
    public void OutpuGas()
    {
        
        InputManager.Instance.OutpuGas();
    }
}

/*
 * Forwards EndGame to the GameManager singleton when invoked.
 */
using UnityEngine.UI;
using UnityEngine;

public class UICountimeEnd : MonoBehaviour
{
    public void EndGame()
    {
        PersistentSingleton<GameManager>.Instance.EndGame();
    }
}

/*
 * Keeps one persistent instance per component type. The first object to wake becomes Instance,
 * survives scene loads and runs InitInAwake. Any later duplicate destroys its own GameObject.
 */
using UnityEngine;


public abstract class LocalSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
    public  static T Instance;
    public abstract void InitInAwake();
	/// <summary>
	/// Awake
	/// </summary>
	private void Awake()
	{
		if(LocalSingleton<T>.Instance == null)
		{
			LocalSingleton<T>.Instance = gameObject.GetComponent<T>();
            DontDestroyOnLoad(this.gameObject);
            InitInAwake();
		}
		else if(LocalSingleton<T>.Instance != this.gameObject.GetComponent<T>())
		{
			GameObject.Destroy(this.gameObject);
		}
	}
}

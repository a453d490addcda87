/*
 * Generic singleton base. The first instance to run Awake keeps its GameObject across scene loads,
 * and any later duplicate is destroyed. Instance searches the scene when no instance is set and,
 * failing that, creates a new GameObject carrying T.
 */
using UnityEngine;

public class PersistentSingleton<T> : MonoBehaviour where T : Component
{
    protected static T _instance;

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<T>();
                if (_instance==null)
                {
                    GameObject obj = new GameObject();
                    _instance = obj.AddComponent<T>();
                }
            }
            return _instance;
        }
    }

    protected virtual void Awake()
    {
        if (_instance == null)
        {
            _instance = this as T;
            DontDestroyOnLoad(transform.gameObject);
        }else if (this!=_instance)
        {
            // Destroys the duplicate's whole GameObject, not just this component.
            Destroy(gameObject);
        }
    }
}

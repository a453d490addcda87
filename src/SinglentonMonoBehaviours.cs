/*
 * Gives each MonoBehaviour subclass T one shared instance, held in a static field of
 * UnitySinglenton<T>. Components register themselves in Awake, where the first one wins. The
 * instance property creates a named GameObject on demand, while InstanceIfExist only looks for an
 * existing object in the scene.
 */
using UnityEngine;

public interface ISinglentonMonoBehaviour
{
    bool isSinglentonObject { get; }
}

public abstract class SinglentonMonoBehaviour<T> : MonoBehaviour, ISinglentonMonoBehaviour where T : MonoBehaviour
{
    public static T instance => UnitySinglenton<T>.GetSinglenton();
    public static T InstanceIfExist => UnitySinglenton<T>.GetSinglenton(false);

    public virtual bool isSinglentonObject
    {
        get
        {
            return true;
        }
    }
    public static void ActivateSinglentonInstance()
    {
        UnitySinglenton<T>.GetSinglenton();
    }

    protected virtual void Awake()
    {
        // Overriding isSinglentonObject to return false keeps that component out of registration.
        if (isSinglentonObject)
            UnitySinglenton<T>._Awake(this as T);
    }

    protected virtual void OnDestroy()
    {
        if (isSinglentonObject)
            UnitySinglenton<T>._Destroy();
    }
}

static class UnitySinglenton<T> where T : MonoBehaviour
{
    static bool destroying;

    static T singlenton;

    public static T GetSinglenton(bool shouldCreateIfNotExist = true)
    {
        // Unity's overloaded equality reports destroyed components as null, so a destroyed
        // instance gets replaced; when creation is allowed, the scene is not searched first.
        if (singlenton == null && shouldCreateIfNotExist)
        {
            GameObject g = new GameObject($"[Singlenton] {typeof(T).Name}");
            singlenton = g.AddComponent(typeof(T)) as T;
            if (singlenton == null) { Debug.LogError($"can't instantiate singlenton {typeof(T).Name}"); }
        }
        else if (singlenton == null)
        {
            singlenton = GameObject.FindObjectOfType(typeof(T)) as T;
        }
        return singlenton;
    }


    public static void _Awake(T newSinglenton)
    {
        if (singlenton == null)
            singlenton = newSinglenton;

        // The first registered component is kept; a later one is only logged against both objects,
        // not removed.
        if (singlenton != null && singlenton != newSinglenton)
        {
            Debug.LogError("Singlenton object duplicated[" + newSinglenton.name + "][" + singlenton.name + "]", singlenton);
            Debug.LogError("Singlenton object duplicated[" + newSinglenton.name + "][" + singlenton.name + "]", newSinglenton);
        }
    }

    public static void _Destroy()
    {
        destroying = true;
    }
}

using UnityEngine;

/// <summary>
/// An object the UnityPoolManager hands out and takes back: Create when reused, OnPush when
/// returned, FailedPush when the pool cannot take it.
/// </summary>
public class UnityPoolObject : MonoBehaviour
{
    // The prefab this object was made from: its pool key. Not serialized, so clones start without one.
    internal UnityPoolObject poolPrefab;

    protected virtual void Awake()
    {
    }

    public virtual void Create()
    {
        gameObject.SetActive(true);
    }

    public virtual void OnPush()
    {
        gameObject.SetActive(false);
    }

    public virtual void Push()
    {
        SinglentonMonoBehaviour<UnityPoolManager>.instance.Push(this);
    }

    public virtual void FailedPush()
    {
        Destroy(gameObject);
    }
}

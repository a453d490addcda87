using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps one pool of inactive instances per prefab, across scene loads. Pooled objects destroyed
/// meanwhile (e.g. by a scene load) are skipped.
/// </summary>
public class UnityPoolManager : SinglentonMonoBehaviour<UnityPoolManager>
{
    Dictionary<UnityPoolObject, Stack<UnityPoolObject>> pools = new Dictionary<UnityPoolObject, Stack<UnityPoolObject>>();

    protected override void Awake()
    {
        base.Awake();
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// A reused instance gets Create(); a new one only its own Awake.
    /// </summary>
    public T PopOrCreate<T>(T prefab) where T : UnityPoolObject
    {
        Stack<UnityPoolObject> pool;
        if (pools.TryGetValue(prefab, out pool))
        {
            while (pool.Count > 0)
            {
                T pooled = pool.Pop() as T;
                if (pooled != null)
                {
                    pooled.Create();
                    return pooled;
                }
            }
        }
        T created = Instantiate(prefab);
        created.poolPrefab = prefab;
        return created;
    }

    public void Push(UnityPoolObject obj)
    {
        if (obj == null)
        {
            return;
        }
        // Objects the pool did not make have no pool to go back to.
        if (obj.poolPrefab == null)
        {
            obj.FailedPush();
            return;
        }
        Stack<UnityPoolObject> pool;
        if (!pools.TryGetValue(obj.poolPrefab, out pool))
        {
            pool = new Stack<UnityPoolObject>();
            pools.Add(obj.poolPrefab, pool);
        }
        if (!pool.Contains(obj))
        {
            pool.Push(obj);
        }
        obj.OnPush();
    }
}

using UnityEngine;

/// <summary>
/// Pooled blood splash; like DustParticle it survives scene loads and goes back to the pool
/// destroyDelay seconds after each summon.
/// </summary>
public class BloodParticle : UnityPoolObject
{
    public float destroyDelay = 5f;

    protected override void Awake()
    {
        base.Awake();
        DontDestroyOnLoad(gameObject);
        OnSummon();
    }

    public override void Create()
    {
        base.Create();
        OnSummon();
    }

    void OnSummon()
    {
        SinglentonMonoBehaviour<CoroutineManager>.instance.RunAction(() => Push(), destroyDelay);
    }
}

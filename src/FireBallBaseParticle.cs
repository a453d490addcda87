using UnityEngine;

public class FireBallBaseParticle : UnityPoolObject
{
    public ParticleSystem[] ps;

    private float originalSize;

    private float originalSpeed;

    public float destroyDelay = 5f;

    /// <summary>
    /// Survives scene loads and schedules its own return to the pool.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();

        DontDestroyOnLoad(gameObject);

        // originalSize and originalSpeed end up holding the last entry of ps, and SetupParticle
        // scales every system from them.
        for (int i = 0; i < ps.Length; i++)
        {
            originalSize = ps[i].startSize;

            originalSpeed = ps[i].startSpeed;
        }

        OnSummon();
    }

    public void SetupParticle(Vector3 position, Quaternion rotation, float percent)
    {
        transform.position = position;

        transform.rotation = rotation;

        for (int i = 0; i < ps.Length; i++)
        {
            // percent 1 gives 2.5 times the stored base, e.g. a base size of 0.4 becomes 1.0.
            ps[i].startSize = originalSize * percent * 2.5f;

            ps[i].startSpeed = originalSpeed * percent * 2.5f;
        }
    }

    public override void OnPush()
    {
        base.OnPush();
    }

    public override void Create()
    {
        base.Create();
        OnSummon();
    }

    public override void FailedPush()
    {
        base.FailedPush();
    }

    #region Private Methods
    private void OnSummon()
    {
        // Push runs destroyDelay seconds (5 by default) after each summon.
        SinglentonMonoBehaviour<CoroutineManager>.instance.RunAction(() => Push(), destroyDelay);
    }
    #endregion
}

/*
 * A pooled particle effect that survives scene loads and rescales its particle systems for each
 * use. It returns itself to the pool destroyDelay seconds after Awake or Create, through
 * CoroutineManager.RunAction calling Push.
 */
using UnityEngine;

public class FireBallBaseParticle : UnityPoolObject
{
    public ParticleSystem[] ps;

    private float[] originalSize;

    private float[] originalSpeed;

    public float destroyDelay = 5f;

    protected override void Awake()
    {
        base.Awake();

        DontDestroyOnLoad(gameObject);

        // originalSize and originalSpeed keep each entry of ps's own base, and SetupParticle
        // scales each system from its own.
        originalSize = new float[ps.Length];
        originalSpeed = new float[ps.Length];
        for (int i = 0; i < ps.Length; i++)
        {
            originalSize[i] = ps[i].startSize;

            originalSpeed[i] = ps[i].startSpeed;
        }

        OnSummon();
    }

    public void SetupParticle(Vector3 position, Quaternion rotation, float percent)
    {
        transform.position = position;

        transform.rotation = rotation;

        for (int i = 0; i < ps.Length; i++)
        {
            // Scaling from the stored base rather than the current value keeps repeated calls from
            // compounding. For example, a percent of 0.4 gives 0.4 × 2.5 = 1, which is the
            // original size and speed.
            ps[i].startSize = originalSize[i] * percent * 2.5f;

            ps[i].startSpeed = originalSpeed[i] * percent * 2.5f;
        }
    }

    public override void OnPush()
    {
        base.OnPush();
    }

    public override void Create()
    {
        base.Create();
        // Each reuse from the pool schedules a fresh return timer.
        OnSummon();
    }

    public override void FailedPush()
    {
        base.FailedPush();
    }

    #region Private Methods
    private void OnSummon()
    {
        SinglentonMonoBehaviour<CoroutineManager>.instance.RunAction(() => Push(), destroyDelay);
    }
    #endregion
}

/*
 * Pooled dust effect that sends itself back to the pool a fixed time after it is summoned, and
 * whose particle systems are scaled for each use. Awake stores each system's starting size and
 * speed. SetupParticle then scales from those stored values, so calling it again does not multiply
 * an earlier scaling.
 */
using UnityEngine;

public class DustParticle : UnityPoolObject
{
    public ParticleSystem[] ps;
    float[] originalSize, originalSpeed;
    public float destroyDelay = 5;

    protected override void Awake()
    {
        base.Awake();
        // Keeps the pooled particle alive when a new scene loads.
        DontDestroyOnLoad(gameObject);

        // Each system's size and speed are kept, so each system is later scaled from its own
        // baseline.
        originalSize = new float[ps.Length];
        originalSpeed = new float[ps.Length];
        for(int i=0; i<ps.Length; i++)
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
            // The factor is percent times 2.5. A percent of 0.4 gives the stored size and speed,
            // and 0.8 doubles them.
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
        OnSummon();
    }
    public override void FailedPush()
    {
        base.FailedPush();
    }
    /// <summary>
    /// Schedules a Push after destroyDelay seconds. Awake and Create both call it, so each of those
    /// runs schedules one Push.
    /// </summary>
    void OnSummon()
    {
        SinglentonMonoBehaviour<CoroutineManager>.instance.RunAction(() => {
            Push(); //Remove or return to cache
        },destroyDelay);
    }
}

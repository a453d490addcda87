using UnityEngine;

public class UnscaledTimeParticle : MonoBehaviour
{
    private ParticleSystem par;
    // Use this for initialization
    private void Start()
    {
        par = GetComponent<ParticleSystem>();
    }

    // Update is called once per frame
    private void Update()
    {
        // Below half speed the particles are stepped by real time, so they keep moving while the
        // game is slowed or paused.
        if (Time.timeScale < 0.5)
            par.Simulate(Time.unscaledDeltaTime, withChildren: true, restart: false);
    }
}

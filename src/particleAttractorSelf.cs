using UnityEngine;
using UnityEngine.UI;
[RequireComponent(typeof(ParticleSystem))]
public class particleAttractorSelf : MonoBehaviour
{

    private ParticleSystem ps;

    private ParticleSystem.Particle[] m_Particles;

    public float speed = 5f;
    int numParticlesAlive;

    private void Start()
    {
        ps = GetComponent<ParticleSystem>();
        if (!GetComponent<Transform>())
        {
            GetComponent<Transform>();
        }
    }

    // Update is called once per frame
    void Update()
    {
        // The buffer is sized to maxParticles so GetParticles can copy every live particle, and it
        // is allocated again each frame.
        m_Particles = new ParticleSystem.Particle[ps.main.maxParticles];

        numParticlesAlive = ps.GetParticles(m_Particles);

        // The step is per frame; at speed 5 and 60 fps it is about 0.083, so each slerp covers
        // roughly 8% of the way.
        float step = speed * Time.deltaTime;
        for (int i = 0; i < numParticlesAlive - 1; i++)
        {
            // Move particles towards the next particle
            m_Particles[i].position = Vector3.SlerpUnclamped(m_Particles[i].position, m_Particles[i + 1].position, step);
        }

        // Apply the particle changes to the particle system
        ps.SetParticles(m_Particles, numParticlesAlive);
    }
}

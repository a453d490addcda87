/*
 * Pulls the live particles toward target every frame. It reads them into a buffer, slerps each
 * position toward target by speed * deltaTime, and writes the same count back.
 */
using UnityEngine;
using UnityEngine.UI;
[RequireComponent(typeof(ParticleSystem))]
public class particleAttractorSpherical : MonoBehaviour
{

    private ParticleSystem ps;

    private ParticleSystem.Particle[] m_Particles;
    public Transform target;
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
        // A new buffer sized to maxParticles is allocated every frame.
        m_Particles = new ParticleSystem.Particle[ps.main.maxParticles];

        numParticlesAlive = ps.GetParticles(m_Particles);

        float step = speed * Time.deltaTime;
        // With speed 5 at 0.02 s per frame the factor is 0.1, a tenth of the way; because the
        // slerp is unclamped, a factor over 1 overshoots target.
        for (int i = 0; i < numParticlesAlive; i++)
        {
            // Move particles towards the target
            m_Particles[i].position = Vector3.SlerpUnclamped(m_Particles[i].position, target.position, step);
        }

        // Apply the particle changes to the particle system
        ps.SetParticles(m_Particles, numParticlesAlive);
    }
}

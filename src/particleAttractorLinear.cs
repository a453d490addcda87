/*
 * Each frame pulls every live particle toward target by a fraction speed × deltaTime of the
 * remaining gap, so particles slow as they get near. At speed 5 and 60 fps that is about 8% of the
 * gap per frame. Because the lerp is unclamped, a step above 1 carries particles past the target.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class particleAttractorLinear : MonoBehaviour
{
    ParticleSystem ps;
    ParticleSystem.Particle[] m_Particles;
    public Transform target;
    int numParticlesAlive;
    public float speed = 5f;

    // Use this for initialization
    void Start()
    {
        ps = GetComponent<ParticleSystem>();
        if (!GetComponent<Transform>())
            GetComponent<Transform>();
    }

    // Update is called once per frame
    void Update()
    {

        m_Particles = new ParticleSystem.Particle[ps.main.maxParticles];

        numParticlesAlive = ps.GetParticles(m_Particles);

        float step = speed * Time.deltaTime;

        for (int i = 0; i < numParticlesAlive; i++)
        {
            m_Particles[i].position = Vector3.LerpUnclamped(m_Particles[i].position, target.position, step);
        }

        ps.SetParticles(m_Particles, numParticlesAlive);
    }
}

/*
 * Spawns one ParticleEffect clone at each transform in ListTransformEffect the first time an
 * OnCarCollisionWall event arrives. Later events are ignored.
 */
using UnityEngine;

public class StickmanPlayerParticle : MonoBehaviour
{

    public Transform[] ListTransformEffect;
    public GameObject ParticleEffect;

    /// <summary>
    /// Latch that is set on the first event and never cleared, so the effects spawn at most once
    /// per component lifetime.
    /// </summary>
    [SerializeField]
    private bool isActive = false;

    void Start()
    {
        this.RegisterListener(EventID.OnCarCollisionWall, OnOutCarEvent);
    }

    private void OnDestroy() {
        this.RemoveEvent(EventID.OnCarCollisionWall, OnOutCarEvent);
    }

    void OnOutCarEvent(object obj)
    {
        if (!isActive)
        {
            isActive = true;
            foreach (Transform t in ListTransformEffect)
            {
                // Only x and y are kept, so every clone spawns at z = 0 whatever the source depth.
                Vector2 pos = new Vector2(t.transform.position.x, t.transform.position.y);
                GameObject GO = Instantiate(ParticleEffect, pos, Quaternion.identity);
            }
        }
    }
}

using UnityEngine;

public class StickmanPhysicsAnimation : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // UpdateRaceStats is empty, so this per-frame call has no effect.
        UpdateRaceStats();
    }

    void UpdateRaceStats()
    {
    }
}

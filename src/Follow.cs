using UnityEngine;

public class Follow: MonoBehaviour
{
    public Transform target;
    public Vector3 offset;


    // LateUpdate is called once per frame after Update
    void LateUpdate()
    {
        // LateUpdate reads the target after its own Update has run. offset is in world space.
        if (target)
        {
        transform.position = target.position+offset;
        }
    }
}

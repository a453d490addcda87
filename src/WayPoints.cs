using UnityEngine;

/// <summary>
/// While isactive, moves this object at speed through the waypoints in order, stopping at the
/// last one.
/// </summary>
public class WayPoints : MonoBehaviour
{
    public Transform[] waypoints;
    public float speed = 5f;
    public bool isactive;
    int current;

    void Update()
    {
        if (!isactive || waypoints == null || current >= waypoints.Length)
        {
            return;
        }
        Vector3 target = waypoints[current].position;
        transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
        if (transform.position == target)
        {
            current++;
        }
    }
}

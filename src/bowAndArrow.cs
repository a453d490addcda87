using UnityEngine;

/// <summary>
/// Empty component; CreateArrow takes a flag and does nothing with it.
/// </summary>
public class bowAndArrow : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    internal void CreateArrow(bool v)
    {

    }
}

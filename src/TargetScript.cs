using UnityEngine;

/// <summary>
/// Parent of target segments: holds the road type and whether any segment has already scored.
/// </summary>
public class TargetScript : MonoBehaviour {
    public RoadType road;
    public bool isTargeted;
	// Use this for initialization
	void Start () {
        isTargeted = false;
    }

}

/*
 * Orbits the object around rotationCenter about world up at speed degrees per second while the
 * shared static rotating flag is true.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class CFX_Demo_RotateCamera : MonoBehaviour
{
	public static bool rotating = true;
	public Transform rotationCenter;
	public float speed = 30;

	private void Update()
	{
		if(rotating)
			this.transform.RotateAround(rotationCenter.position, Vector3.up, this.speed * Time.deltaTime);
	}
}

/*
 * Gives the object a random orientation once at start, then moves it along its local axis at speed
 * units per second.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class CFX_Demo_Translate : MonoBehaviour
{
	public bool gravity;
	public float speed = 30;
	public Vector3 rotation = Vector3.forward;
	public Vector3 axis = Vector3.forward;
	private Vector3 dir;

	private void Start () 
	{
		this.dir = new Vector3(Random.Range(0f, 360f), Random.Range(0f, 360f), Random.Range(0f, 360f));
		// Rotation acts as a per-axis mask: the default (0,0,1) keeps only the random Z angle and
		// zeroes X and Y.
		this.dir.Scale(this.rotation);
		this.transform.localEulerAngles = this.dir;
	}
	
	private void  Update ()
	{
		this.transform.Translate(this.axis * this.speed * Time.deltaTime, Space.Self);
	}
}

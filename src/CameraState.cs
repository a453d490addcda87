/*
 * Serializable record of a camera view: center point, size and gizmo color.
 */
using Com.LuisPedroFonseca.ProCamera2D;
using UnityEngine;
[System.Serializable]
public class CameraState
{
	public Vector3 center;
	public float size;
	public Color gizmosColor;
}

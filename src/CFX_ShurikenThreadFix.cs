/*
 * On enable, turns off emission on every particle system in this object and its children, waits
 * one frame, then re-enables emission and replays each system with its children.
 */
using UnityEngine;
using System.Collections;

public class CFX_ShurikenThreadFix : MonoBehaviour
{
	ParticleSystem[] systems;

	private void OnEnable()
	{
		this.systems = this.GetComponentsInChildren<ParticleSystem>();

		foreach(var ps in this.systems)
			ps.enableEmission = false;

		this.StartCoroutine("WaitFrame");
	}

	private IEnumerator WaitFrame()
	{
		yield return null;

		foreach(var ps in this.systems)
		{
			ps.enableEmission = true;
			ps.Play(true);
		}
	}
}

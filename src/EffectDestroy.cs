/*
 * Polls the attached particle system every half second after each enable and, once it has no live
 * particles, deactivates or destroys its game object.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class EffectDestroy : MonoBehaviour {
	public bool OnlyDeactivate;
	
	void OnEnable()
	{
		StartCoroutine("CheckIfAlive");
	}
	
	System.Collections.IEnumerator CheckIfAlive ()
	{
		while(true)
		{
			yield return new WaitForSeconds(0.5f);
			if(!GetComponent<ParticleSystem>().IsAlive(true))
			{
				if(OnlyDeactivate)
				{
					gameObject.SetActive(false);
				}
					
				else
					GameObject.Destroy(gameObject);
				break;
			}
		}
	}
}

/*
 * Every half second after enabling, checks whether the particle system and its children are still
 * alive, and deactivates or destroys the object once they have stopped.
 */
using System.Collections;
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))] 
public class CFX_AutoDestructShuriken : MonoBehaviour
{
	public bool OnlyDeactivate;

	private void OnEnable()
	{
		this.StartCoroutine("CheckIfAlive");
	}

	private IEnumerator CheckIfAlive ()
	{
		while(true)
		{
			yield return new WaitForSeconds(0.5f);
			
			if(!this.GetComponent<ParticleSystem>().IsAlive(true))
			{
				if(this.OnlyDeactivate)
					this.gameObject.SetActive(false);
				else
					GameObject.Destroy(this.gameObject);
				
				break;
			}
		}
	}
}

/*
 * Shows a smoke effect at the car while its SimpleCarController reports gas, creating it once and
 * afterwards toggling it on and off, and hides it when the car dies.
 */
using UnityEngine;

public class CarParticleController : MonoBehaviour
{
    public GameObject ParticleSmokoEffect;
    public Transform TransFormParticle;
    private bool isactived;
    private SimpleCarController Simple;
    private GameObject Parti; 
    // Start is called before the first frame update
    void Start()
    {
        Simple = GetComponent<SimpleCarController>();
    }

    // Update is called once per frame
    void Update()
    {   
        if(Simple.isGasing == true)
        {
            // First use spawns the effect tilted by (20, -90, 0); if it is destroyed later, the
            // replacement below is spawned with no rotation.
            if(!isactived)
            {
                isactived = true;
                Parti=Instantiate(ParticleSmokoEffect, TransFormParticle.position, Quaternion.Euler(20, -90, 0));
                Parti.transform.SetParent(gameObject.transform);
            }
            else if(Parti!=null)
            {
                Parti.SetActive(true);
            }else
            {
                Parti = Instantiate(ParticleSmokoEffect, TransFormParticle.position, Quaternion.identity);
                Parti.transform.SetParent(gameObject.transform);
            }
                      
        }
        else
        {
            if(Parti!=null)
            Parti.SetActive(false);
            
        }
        // Checked after the gas branch, so death hides the effect even in a frame where gas is
        // held.
        if(Simple.GetIsDeath())
        {
            if(Parti!=null)
            Parti.SetActive(false); 
        }
    }
}

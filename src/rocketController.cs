/*
 * Keeps the rocket's particles off until its WayPoints component first becomes active. Update
 * polls for that and turns them on once. A trigger hit from layers places a pooled "Explosion" at
 * the hit object and deactivates the rocket.
 */
using UnityEngine;

public class rocketController : MonoBehaviour {

    private WayPoints Ways;
    public GameObject[] particles;
    private bool NeverActive = true;
    public LayerMask layers;

    public void setOnOff(bool v)
    {
        for (int i = 0; i < particles.Length; i++)
        {
            particles[i].SetActive(v);
        }
    }
    /// <summary>
    /// Ways is assigned in Start, so this must not be called before Start has run.
    /// </summary>
    public void setisactive(bool v)
    {
        Ways.isactive = v;
    }
    // Use this for initialization
    void Start () {
       
        setOnOff(false);
        Ways = GetComponent<WayPoints>();
        
	}
	
	// Update is called once per frame
	void Update () {
        if (NeverActive)
        {
            if (Ways.isactive)
            {
                // Particles turn on only once; a later false isactive does not switch them off.
                NeverActive = false;

                setOnOff(true);

            }
        }
        
	}
    public void OnTriggerEnter2D(Collider2D collision)
    {

        if (PhysicsUtils.LayerIsInLayerMask(collision.gameObject.layer,layers))
        {
            // If the pool returns no explosion, the rocket is still deactivated.
            GameObject g = PersistentSingleton<SimplePool>.Instance.GetObjectForType("Explosion", true);
            
            if(g != null)
            {
                g.transform.position = collision.transform.position;
                g.SetActive(true);
            } 
          
            gameObject.SetActive(false);
        }
           

    }
}

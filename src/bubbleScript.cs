/*
 * Pushes any colliding rigidbody away from the bubble's centre with a force of collision damage ×
 * 2.5 × Force.
 */
using UnityEngine;

public class bubbleScript : MonoBehaviour {
    private float Force = 10f;

    // Use this for initialization
    void Start () {
		
	}
    private void OnCollisionEnter2D(Collision2D collision)
    {
        Rigidbody2D rigibodyCharac = collision.gameObject.GetComponent<Rigidbody2D>();

        if(rigibodyCharac != null)
        {
            float damage = PhysicsUtils.GetDamageByCollision(collision);
            damage *= 2.5f;
            if (collision.contacts.Length > 0)
            {
                // The direction runs from the bubble's position to the first contact point, so
                // bodies are pushed outward.
                Vector2 direc = collision.contacts[0].point - (Vector2)(this.gameObject.transform.position);
                direc = direc.normalized;

                rigibodyCharac.AddForce(direc * damage * Force);
            }
    
        }
    }
}

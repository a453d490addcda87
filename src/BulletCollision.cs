/*
 * On its first 2D collision, the bullet shows a pooled explosion effect at the first contact point
 * at double scale, hides itself and plays the explosion sound. The isCollisioned flag keeps any
 * later collisions from repeating this.
 */
using UnityEngine;

public class BulletCollision : MonoBehaviour
{
    bool isCollisioned;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    private void DisableIvo()
    {
        gameObject.SetActive(false);
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (!isCollisioned)
        {
            isCollisioned = true;
            // Passing true means no new instance is made when the pool is empty, so ex can be
            // null.
            var ex = PersistentSingleton<SimplePool>.Instance.GetObjectForType("CFX4 Explosion SoftEdge Air", true);
            if (ex != null)
            {
                ex.transform.position =collision.contacts[0].point;
                ex.transform.localScale = new Vector3(2, 2, 1);
                ex.SetActive(true);
            }
            gameObject.SetActive(false);
            SoundManager.PlaySFX("explosion");
            print("am thanh");
        }

    }
}

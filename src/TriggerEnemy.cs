/*
 * On the first contact with a collider tagged Enemy_Enemy, passes the parent EnemyController's
 * Gravity to setRigiBody and marks it dead; iscollision keeps later contacts from repeating this.
 */
using UnityEngine;

public class TriggerEnemy : MonoBehaviour
{
    bool iscollision;
    // Use this for initialization

    EnemyController Enem;
    void Start()
    {
        Enem = GetComponentInParent<EnemyController>();
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Enemy_Enemy"))
        {
            if (!iscollision)
            {
                iscollision = true;
                Enem.setRigiBody(Enem.Gravity);
                Enem.isdeath = true;
            }
        }
    }
}

/*
 * Reacts to collisions from objects on a LayerCollision layer whose reported damage exceeds 1.5.
 * An object on the PlayerOutCar layer gets a bone-crack sound, a random scream at random volume
 * and pitch, and a push through the GameManager's player controller. Any other object with a
 * Rigidbody2D is pushed directly. When contacts exist, a pooled Blood effect is placed at the
 * first contact.
 */
using UnityEngine;

public class TrapBehaviourScript1 : MonoBehaviour
{
    [SerializeField]
    LayerMask LayerCollision;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (PhysicsUtils.LayerIsInLayerMask(collision.gameObject.layer,LayerCollision))
        {
            float damage = PhysicsUtils.GetDamageByCollision(collision);

            // The push points from the trap's centre to the other object's position and is
            // normalized, so only damage sets its size. For example, damage 2 gives a force of 40
            // along that unit vector.
            Vector3 direction = collision.gameObject.transform.position - transform.position;
            direction = direction.normalized;
            if (damage > 1.5f)
            {
                if(collision.gameObject.layer == LayerMask.NameToLayer("PlayerOutCar"))
                {
                    SoundManager.PlaySFX("bone-crack");
                    SinglentonMonoBehaviour<EffectsManager>.instance.PlaySoundOnce(SinglentonMonoBehaviour<EffectsManager>.instance.GetPlayerRandomScreamSoundName(), new SoundPlaySettings
                    {
                        volume = Random.Range(0.1f,1f),
                        pitch = Random.Range(0.6f,1.0f)
                    }, 0.5f);
                    if(PersistentSingleton<GameManager>.Instance._PlayerCtrl!=null)
                    {
                        var player = PersistentSingleton<GameManager>.Instance._PlayerCtrl;
                        // The force grows as damage × 20.
                        player.SetVerticalForce(damage * 20, new Vector3(direction.x, direction.y, 0));
                    }
                }
                else
                {
                    if (collision.gameObject.GetComponent<Rigidbody2D>() != null)
                    {
                        Rigidbody2D rig = collision.gameObject.GetComponent<Rigidbody2D>();
                        rig.AddForce(damage * 20 * new Vector2(direction.x, direction.y));
                    }
                }

                if (collision.contacts.Length > 0)
                {
                        var obj = PersistentSingleton<SimplePool>.Instance.GetObjectForType("Blood", true);
                        if(obj!=null)
                        {
                            // GetObjectForType already activates the instance, so it only needs
                            // placing: one unit out from the contact along the normal.
                            obj.transform.position = collision.contacts[0].point + collision.contacts[0].normal.normalized*1;
                            // This turns the effect so its local right axis points along the
                            // contact normal. The Euler(0, 0, 0) factor is the identity and
                            // changes nothing.
                            obj.transform.rotation = Quaternion.FromToRotation(Vector3.right, collision.contacts[0].normal)*Quaternion.Euler(0, 0,0);
                        }
                }
            }
        }
    }
}

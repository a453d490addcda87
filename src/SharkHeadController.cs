/*
 * Handles a bite. When a collider on one of the masked layers enters this trigger, it plays a
 * randomised scream and a crack sound, places pooled blood at the victim, disables the victim's
 * hinge and sends the parent SharkMovement back to wandering for a cool-down.
 */
using UnityEngine;

public class SharkHeadController : MonoBehaviour
{
    public LayerMask layers;

    SharkMovement sharkMove;

    // Use this for initialization
    void Start()
    {
        sharkMove = GetComponentInParent<SharkMovement>();
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (PhysicsUtils.LayerIsInLayerMask(collision.gameObject.layer, layers))
        {
            EffectsManager.instance.PlaySoundOnce(EffectsManager.instance.GetPlayerRandomScreamSoundName(), 
                new SoundPlaySettings {
                    volume = Random.Range(0.1f, 1f), 
                    pitch = Random.Range(0.6f, 1f) },
                0.5f);
            SoundManager.PlaySFX("bone-crack");
            GameObject blood = SimplePool.Instance.GetObjectForType("Blood", true);
            if (blood != null)
            {
                blood.transform.position = collision.gameObject.transform.position;
                // Turns the blood from world right toward the victim's position, taken as a vector
                // from the world origin; the Euler(0,0,0) factor adds no rotation.
                blood.transform.rotation = Quaternion.FromToRotation(Vector3.right, collision.gameObject.transform.position) * Quaternion.Euler(0, 0, 0);
            }
            HingeJoint2D htHing = collision.gameObject.GetComponent<HingeJoint2D>();
            if (htHing != null)
            {
                htHing.enabled = false;
            }
            // Turning is blocked right away; DelayCanFinding sets the same flag.
            sharkMove.setCanflip(false);
            sharkMove.StartCoroutine(sharkMove.DelayCanFinding());
        }
    }

}

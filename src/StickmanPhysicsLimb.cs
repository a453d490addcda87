/*
 * Passes each new collision of a ragdoll limb to the controller in its parents, which is found
 * when first needed. Objects on the controller's ground layers are kept in a list, added on enter
 * and stay and removed on exit, and isGrounded answers from that list. DamageColorAnimation runs
 * one flash at a time, fading to the hit colour and back to a saved rest colour.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One ragdoll limb: hands its collisions to the StickmanPhysicsController above it, tracks the
/// ground it touches (groundedLayerMask) and plays the damage colour flash.
/// </summary>
public class StickmanPhysicsLimb : MonoBehaviour
{
    public SpriteRenderer spriteRenderer;
    StickmanPhysicsController _controller;
    /// <summary>
    /// The Contains check in AddGround keeps each object in the list once, so a single exit removes
    /// it.
    /// </summary>
    List<GameObject> grounds = new List<GameObject>();
    Coroutine colorAnimation;
    Color restColor;

    StickmanPhysicsController controller
    {
        get
        {
            // Cached only once it is found, so the parent search repeats while no controller
            // exists; GetComponentInParent also checks this object.
            if (_controller == null)
            {
                _controller = GetComponentInParent<StickmanPhysicsController>();
            }
            return _controller;
        }
    }

    public bool isGrounded
    {
        get
        {
            // A destroyed object sends no exit event, so its null entry is pruned here instead.
            grounds.RemoveAll(g => g == null);
            return grounds.Count > 0;
        }
    }

    void Awake()
    {
        if (spriteRenderer == null)
        {
            spriteRenderer = GetComponent<SpriteRenderer>();
        }
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        AddGround(collision);
        if (controller != null)
        {
            controller.GetLimbCollisionDamage(new CollisionDamageArgs() { collision = collision, a = gameObject, b = collision.gameObject }, this);
        }
    }

    void OnCollisionStay2D(Collision2D collision)
    {
        // Stay also adds ground, so a contact missed on enter, for example before the controller
        // existed, is still counted.
        AddGround(collision);
    }

    void OnCollisionExit2D(Collision2D collision)
    {
        grounds.Remove(collision.gameObject);
    }

    void AddGround(Collision2D collision)
    {
        if (controller != null && !grounds.Contains(collision.gameObject) && PhysicsUtils.LayerIsInLayerMask(collision.gameObject.layer, controller.groundedLayerMask))
        {
            grounds.Add(collision.gameObject);
        }
    }

    public void DamageColorAnimation(Color fromColor, Color toColor, float inTime, float outTime)
    {
        // A flash that interrupts another returns to the colour from before the first one.
        if (colorAnimation != null)
        {
            StopCoroutine(colorAnimation);
        }
        else
        {
            restColor = fromColor;
        }
        colorAnimation = StartCoroutine(ColorAnimation(toColor, inTime, outTime));
    }

    IEnumerator ColorAnimation(Color toColor, float inTime, float outTime)
    {
        // Starts from the current colour, so an interrupted flash carries on from wherever it
        // stopped.
        yield return LerpColor(spriteRenderer.color, toColor, inTime);
        yield return LerpColor(toColor, restColor, outTime);
        colorAnimation = null;
    }

    IEnumerator LerpColor(Color from, Color to, float time)
    {
        // A time of zero or less skips the loop and sets the final colour at once, which also
        // avoids dividing by zero.
        for (float t = 0; t < time; t += Time.deltaTime)
        {
            spriteRenderer.color = Color.Lerp(from, to, t / time);
            yield return null;
        }
        spriteRenderer.color = to;
    }
}

/*
 * Drives one pooled arrow projectile, which ArrowController launches by calling setonStart,
 * setRigibody and AddforceArrow in that order. While it flies, Update turns it to face its
 * velocity. On the first hit whose layer matches one of three masks, it sticks to what it hit. It
 * then fades over two seconds and deactivates; hits on walls and people first wait 5.5 real-time
 * seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class rotateArrow : MonoBehaviour
{
    /// <summary>
    /// Set by setArrow and cleared only by setonStart; it starts the fade in Update.
    /// </summary>
    bool CollisionOccurred;
    public Color color = Color.white;
    public GameObject BloodPref;

    public LayerMask _LayerColl;
    public LayerMask _LayerObject;

    public LayerMask _layerpeople;

    /// <summary>
    /// False holds the arrow fully visible until the HideArrow coroutine sets it back to true.
    /// </summary>
    private bool canHideArrow = true;
    private float alpha;
    private float life_loss;
    private Rigidbody2D rigi;
    private bool isvao;
    // Use this for initialization
    void Start()
    {
        rigi = GetComponent<Rigidbody2D>();
        float life = 2;
        // A life of 2 gives life_loss 0.5, so alpha falls from 1 to 0 in two seconds.
        life_loss = 1 / life;
        alpha = 1f;
    }
    /// <summary>
    /// Must run on every reuse, because a stuck arrow was left static, frozen, a trigger and partly
    /// transparent. Start runs only on the first activation.
    /// </summary>
    public void setonStart()
    {
        rigi = GetComponent<Rigidbody2D>();
        float life = 2;
        life_loss = 1 / life;
        alpha = 1f;
        canHideArrow = true;
        isvao = false;
        CollisionOccurred = false;
        rigi.bodyType = RigidbodyType2D.Dynamic;
        rigi.constraints = RigidbodyConstraints2D.None;
        GetComponent<Collider2D>().isTrigger = false;
        GetComponent<Renderer>().material.color = color;
    }
    // Update is called once per frame
    void Update()
    {
        if (transform.GetComponent<Rigidbody2D>() != null && GetComponent<Rigidbody2D>().velocity != Vector2.zero)
        {
            Vector3 dir = GetComponent<Rigidbody2D>().velocity; // Direction to rotate towards
            // Atan2 gives the heading in degrees, e.g. velocity (1,1) gives 45. Once setArrow
            // zeroes the velocity, the rotation stays fixed.
            float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
            transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
        }
        if (CollisionOccurred)
        {
            if (canHideArrow)
            {
                alpha -= Time.deltaTime * life_loss;
                GetComponent<Renderer>().material.color = new Color(color.r, color.g, color.b, alpha);
                if (alpha <= 0)
                {
                    gameObject.SetActive(false);
                }

            }
            else if (!isvao)
            {
                // isvao lets only one HideArrow coroutine start per flight.
                isvao = true;
                StartCoroutine(HideArrow());
            }


        }

    }
    IEnumerator HideArrow()
    {
        // The wait uses real time, so it keeps counting when timeScale is reduced.
        yield return new WaitForSecondsRealtime(5.5f);
        canHideArrow = true;
    }
    public void setRigibody(float gra)
    {
        rigi = GetComponent<Rigidbody2D>();
        rigi.gravityScale = gra;

    }
    public void AddforceArrow(Vector2 force)
    {
        rigi.AddForce(force);
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (CollisionOccurred)
        {

            // Later contacts only move the arrow's x to the other body's x.
            transform.position = new Vector3(collision.transform.position.x, transform.position.y, transform.position.z);

        }
        else
        if (PhysicsUtils.LayerIsInLayerMask(collision.gameObject.layer, this._LayerColl))
        {

            // The masks are checked in order, so a layer in several of them is handled by the
            // first. For this mask the arrow is frozen in place, and its fade waits for HideArrow.
            setArrow(collision);
            transform.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            canHideArrow = false;

        }
        else if (PhysicsUtils.LayerIsInLayerMask(collision.gameObject.layer, this._LayerObject))
        {

            // The arrow is parented to the object it hit so it moves with it, and it starts fading
            // right away.
            setArrow(collision);
            canHideArrow = true;

            transform.SetParent(collision.gameObject.transform);

        }

        else if (PhysicsUtils.LayerIsInLayerMask(collision.gameObject.layer, this._layerpeople))
        {

            GameObject bloodpref = PersistentSingleton<SimplePool>.Instance.GetObjectForType("Blood", true);
            GetComponent<BoxCollider2D>().isTrigger = true;


            if (bloodpref != null && collision.contacts.Length > 0)
            {


                bloodpref.transform.position = collision.contacts[0].point;
                // The blood effect ends up at the hit body's position, turned to match the arrow.
                bloodpref.transform.position = collision.gameObject.transform.position;
                bloodpref.transform.rotation = transform.rotation;
            }


            if (collision.gameObject.GetComponent<Rigidbody2D>() && collision.contacts.Length > 0)
            {

                // The direction runs from the contact point to the body's centre and is not
                // normalized, so the force grows with that distance and with impact speed. A
                // relative speed of 10 gives a multiplier of 3000.
                Vector2 direction = (Vector2)collision.gameObject.transform.position - collision.contacts[0].point;
                Rigidbody2D hitBody = collision.gameObject.GetComponent<Rigidbody2D>();
                float vel = collision.relativeVelocity.magnitude;
                vel *= 300;
                hitBody.AddForce(direction * vel);
            }
            // As with walls, the fade waits for HideArrow, and the arrow is parented to the body
            // so it moves with it.
            canHideArrow = false;
            setArrow(collision);
            transform.SetParent(collision.gameObject.transform);
        }

    }
    void setArrow(Collision2D collision)
    {

        this.CollisionOccurred = true;
        GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
        GetComponent<Collider2D>().isTrigger = true;
    }
    IEnumerator DelayArrow(Collider2D coll, float time)
    {
        yield return new WaitForSecondsRealtime(time);




    }

}

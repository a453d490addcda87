/*
 * An explosive that arms on a hard enough hit or on touching a layer in ColLayerMask. Once armed,
 * it acts as a blast for maxExplo seconds: it sets its CircleCollider2D radius, enables that
 * collider and its PointEffector2D with Force, hides its sprite, shows a pooled Explosion effect
 * and plays a sound. After that it destroys itself.
 */
using UnityEngine;

public class TNTScipts : MonoBehaviour
{
    [SerializeField] private float Force;
    [SerializeField] [Range(1,20)] private float Radius;
    private CircleCollider2D _Cir;
    private PointEffector2D _Point;
    private float counttime;
    [SerializeField] private bool isActive;
    private bool isIntantEx;
    public LayerMask ColLayerMask;
    public float maxExplo = 0.5f;
    [SerializeField] private float MaxCol = 200;

    // Start is called before the first frame update
    private void Start()
    {
        counttime = 0;
        isIntantEx = false;
        _Cir = GetComponent<CircleCollider2D>();
        _Point = GetComponent<PointEffector2D>();
    }

    // Update is called once per frame
    private void Update()
    {
        // isActive is serialized, so it can also start out set from the Inspector.
        if (isActive)
        {
            if (counttime > maxExplo)
            {
                Destroy(gameObject);
            }
            else
            {
                // isIntantEx makes the blast setup run only on the first active frame. Later
                // frames just advance counttime until it passes maxExplo, which is 0.5 s by
                // default.
                if (!isIntantEx)
                {
                    isIntantEx = true;
                    _Cir.radius = Radius;
                    _Cir.enabled = true;
                    _Point.forceMagnitude = Force;
                    _Point.enabled = true;
                    GetComponent<SpriteRenderer>().enabled = false;
                    var ex = PersistentSingleton<SimplePool>.Instance.GetObjectForType("Explosion", true);
                    if (ex != null)
                    {
                        ex.transform.position = gameObject.transform.position;
                        ex.SetActive(true);
                    }

                    SoundManager.PlaySFX("explosion");
                }

                counttime += Time.deltaTime;
            }
        }
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        float damage = PhysicsUtils.GetDamageByCollision(collision);
        // The collision damage is scaled by 5 before the MaxCol test, so with MaxCol at 200 any
        // damage above 40 arms the charge.
        damage *=  5;
        if(damage > MaxCol)
        {
            if (!isActive)
                isActive = true;
        }
        if (PhysicsUtils.LayerIsInLayerMask(collision.gameObject.layer, ColLayerMask))
        {
            if (!isActive)
                isActive = true;
        }
    }
}

/*
 * An explosive with a fuse. A hard enough hit, or a touch from a ColLayerMask layer, sets isTime,
 * and Update then counts CountimePower up before turning isActive on. While active, the first
 * frame sets the CircleCollider2D radius, enables it and the PointEffector2D, hides the sprite,
 * shows a pooled Explosion effect and plays a sound. After maxExplo seconds of blast the object is
 * destroyed.
 */
using UnityEngine;

public class TNTTimeScript : MonoBehaviour
{
    [SerializeField] private float Force;
    [SerializeField] [Range(1, 20)] private float Radius;
    private CircleCollider2D _Cir;
    private PointEffector2D _Point;
    private float counttime;
    [SerializeField] private bool isActive;
    private bool isIntantEx;
    public LayerMask ColLayerMask;
    float CountimePower;
    private bool isTime;

    [Header("Time Setting")]
    [SerializeField]private float TimePower = 3;
    public float maxExplo = 0.5f;
    [SerializeField] private float MaxCol = 500;

    // Start is called before the first frame update
    void Start()
    {
        counttime = 0;
        isIntantEx = false;
        _Cir = GetComponent<CircleCollider2D>();
        _Point = GetComponent<PointEffector2D>();

    }

    // Update is called once per frame
    void Update()
    {   if(isTime || isActive)
        {
            // The fuse counts up to TimePower seconds, which is 3 by default.
            if(CountimePower < TimePower)
            {
                CountimePower += Time.deltaTime;
            }
            else
            {
                if (!isActive)
                {
                    isActive = true;
                    // From here on isActive alone keeps the outer condition true, so isTime is no
                    // longer needed.
                    isTime = false;
                }
            }
            if (isActive)
            {
                // isActive can also be ticked in the Inspector.
                if (counttime > maxExplo)
                {
                    Destroy(gameObject);
                }
                else
                {
                    // This runs once, because isIntantEx stays true and later frames only add to
                    // counttime. With maxExplo at 0.5, the object is destroyed on the first frame
                    // after half a second of blast.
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
        
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        float damage = PhysicsUtils.GetDamageByCollision(collision);
        // Damage is multiplied by 5 before the MaxCol test, so with the default MaxCol of 500 a
        // hit must report damage above 100 to light the fuse.
        damage *= 5;
        if (damage > MaxCol)
        {
            if (!isTime)
                isTime = true;
        }
        if (PhysicsUtils.LayerIsInLayerMask(collision.gameObject.layer,ColLayerMask))
        {
            if (!isTime)
                isTime = true;
        }
    }
}

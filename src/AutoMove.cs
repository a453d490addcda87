/*
 * Moves an object in 2D toward random points between the Min and Max transforms while spinning it,
 * until its first trigger hit with an object on a layersCol layer. That hit stops all movement,
 * makes each child EnemyController non-kinematic and places two pooled explosions, one at the
 * other object and one at this one. Update runs walking, target checks and rotation only while
 * ischeckwalk is set, and only the collision clears it.
 */
using UnityEngine;

public class AutoMove : MonoBehaviour
{
    public Transform Min;
    public Transform Max;
    public Vector3 TargetPos = Vector3.zero;
    public float speed = 4;
    private bool ischeckwalk = true;
    public float xspeed;
    public float yspeed;
    public float zspeed;
    private EnemyController[] Enem;
    public LayerMask layersCol;

    private void Start()
    {
        Enem = GetComponentsInChildren<EnemyController>();
    }

    private void Update()
    {
        if (ischeckwalk)
        {
            walk();
            checkwalk();
            rotate();
        }
    }

    private void walk()
    {
        float _step = speed * Time.deltaTime; 
        // Vector2.MoveTowards ignores z and the result is stored with z set to 0, so a target is
        // only reached when TargetPos.z is 0.
        transform.position = Vector2.MoveTowards(transform.position, TargetPos, _step);
    }

    private void rotate()
    {
        transform.Rotate(xspeed * Time.deltaTime, yspeed * Time.deltaTime, zspeed * Time.deltaTime);
    }

    private void checkwalk()
    {
        if (transform.position == TargetPos)
        {
            TargetPos.x = Random.Range(Min.position.x, Max.position.x);
            TargetPos.y = Random.Range(Min.position.y, Max.position.y);
            // Flipping zspeed reverses the spin at every reached target.
            zspeed = -zspeed;
        }

        // A zero target counts as unset, so the first frame picks a random point.
        if (TargetPos == Vector3.zero)
        {
            TargetPos.x = Random.Range(Min.position.x, Max.position.x);
            TargetPos.y = Random.Range(Min.position.y, Max.position.y);
        }
    }

    private bool neverCol;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (!neverCol && PhysicsUtils.LayerIsInLayerMask(collision.gameObject.layer, layersCol))
        {
            // Set first so later triggers cannot repeat the release and explosions.
            neverCol = true;
            ischeckwalk = false;
            foreach (EnemyController item in Enem)
            {
                item.setIskinematic(false);
            }
            GameObject otherExplosion = SimplePool.Instance.GetObjectForType("Explosion", true);
            if (otherExplosion != null)
            {
                otherExplosion.transform.position = collision.gameObject.transform.position;
                otherExplosion.SetActive(true);
            }
            GameObject ownExplosion = SimplePool.Instance.GetObjectForType("Explosion", true);
            if (ownExplosion != null)
            {
                ownExplosion.transform.position = transform.position;
                ownExplosion.SetActive(true);
            }
        }
    }
}

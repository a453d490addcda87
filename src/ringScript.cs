/*
 * A ring recolours from StartColor to EndColor the first time something on Layer touches it, by
 * collision or trigger. isOver makes this happen once. Fire rings spawn PrefParticle at each
 * ListTransPrefParticle marker in Start. On that first touch they also attach a following
 * PrefLuaQuanhnguoi effect to the toucher for 10.5 s.
 */
using UnityEngine;

public class ringScript : MonoBehaviour {
    public Color StartColor;
    public Color EndColor;
    [SerializeField]
    bool isOver;
    [SerializeField]
    bool isFire;

    

    SpriteRenderer MySprite;

    /// <summary>
    /// Only each marker's position and rotation are used.
    /// </summary>
    public GameObject[] ListTransPrefParticle;
    public GameObject PrefParticle;
    
    public GameObject PrefLuaQuanhnguoi;

    public LayerMask Layer;
    // Use this for initialization
    void Start () {

        MySprite = GetComponent<SpriteRenderer>();
        MySprite.color = StartColor;
        isOver = false;
        if(isFire)
        {
            for (int i = 0; i < ListTransPrefParticle.Length; i++)
            {
                GameObject Obj = Instantiate(PrefParticle, ListTransPrefParticle[i].transform.position, ListTransPrefParticle[i].transform.rotation);
                // Parenting keeps the spawned particles moving with the ring.
                Obj.transform.SetParent(this.gameObject.transform);

            }
        }

    }
    public void setupParticle()
    {
    }

    // Update is called once per frame
    void Update () {
        setupParticle();

    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (PhysicsUtils.LayerIsInLayerMask(collision.gameObject.layer,Layer))
        {
            if (!isOver)
            {
                isOver = true;
                MySprite.color = EndColor;
                // The effect needs isFire and the game manager's player and controller, but it
                // follows whatever touched the ring, not necessarily the player.
                if (collision != null && PersistentSingleton<GameManager>.Instance._PlayerCtrl != null && PersistentSingleton<GameManager>.Instance.Player && isFire)
                {

                    // The effect is rotated −90° about x, placed at the toucher, and destroyed
                    // after 10.5 s regardless of state.
                    GameObject Obj = Instantiate(PrefLuaQuanhnguoi, collision.gameObject.transform.position, Quaternion.Euler(-90, 0, 0));
                    Follow FollowObj = Obj.GetComponent<Follow>();
                    FollowObj.target = collision.transform;
                    Destroy(Obj, 10.5f);
                }

            }
            
        }
       

    }
    /// <summary>
    /// Does the same as the collision handler for trigger contacts. isOver is shared, so whichever
    /// contact comes first wins.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {

        if (PhysicsUtils.LayerIsInLayerMask(collision.gameObject.layer, Layer))
        {
          
            if (!isOver)
            {              
                isOver = true;
                MySprite.color = EndColor;
                if (collision != null && PersistentSingleton<GameManager>.Instance._PlayerCtrl != null && PersistentSingleton<GameManager>.Instance.Player && isFire)
                {

                    GameObject Obj = Instantiate(PrefLuaQuanhnguoi, collision.gameObject.transform.position, Quaternion.Euler(-90, 0, 0));
                    Follow FollowObj = Obj.GetComponent<Follow>();
                    FollowObj.target = collision.transform;
                    Destroy(Obj, 10.5f);
                }

            }

        }
    }

}

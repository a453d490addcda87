/*
 * Breaks a car into flying pieces according to hit strength. isBroken picks how many damage tiers
 * to release from the force it is given; each tier method turns its pieces into physics bodies,
 * pushes them along the hit direction with a random strength, moves them to layer 18 after 2.5
 * seconds and empties its list so the tier breaks only once. Special pieces get a light,
 * slow-falling body instead. In the menu the direction and strength are fixed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CarbrokenController : MonoBehaviour
{
    [SerializeField] List<Transform> ListCpnCar;

    public List<GameObject> ListSpecial;

    public List<GameObject> ListObjectNormalDame;
    public List<GameObject> ListObjectNormalDame1;
    public List<GameObject> ListObjectNormalDame2;

    private float Gravity = 5.5f;
    private float rd;
    private Vector2 Dir = new Vector2(1, 1);


    [HideInInspector]public float DameNomarl1;
    [HideInInspector]public float DameNormal2;
    // Start is called before the first frame update
    void Start()
    {
        // Appends every direct child to the serialized list, after any entries set in the
        // Inspector; ChangeAllLayer later relabels them all.
        foreach (Transform child in transform)
        {
            ListCpnCar.Add(child);
        }
    }

    public void Normal()
    {
        if (ListObjectNormalDame.Count == 0)
            return;
        for (int i = 0; i < ListObjectNormalDame.Count; i++)
        {
            // Rerolled per piece, so each fragment flies with its own strength; in the menu this
            // also replaces Dir with (1, 1).
            checkDir();
            if (ListObjectNormalDame[i].GetComponent<PolygonCollider2D>() == null)
            {
                ListObjectNormalDame[i].gameObject.AddComponent<PolygonCollider2D>();
            }
            if (ListObjectNormalDame[i].GetComponent<Rigidbody2D>() == null)
            {
                ListObjectNormalDame[i].gameObject.AddComponent<Rigidbody2D>();
            }
            ListObjectNormalDame[i].GetComponent<Rigidbody2D>().gravityScale = Gravity;
            // Dir is normalized here, so only the direction passed to isBroken counts, not its
            // length; the push size comes from rd alone.
            ListObjectNormalDame[i].GetComponent<Rigidbody2D>().AddForce(Dir.normalized * rd, ForceMode2D.Force);
            StartCoroutine(ChangeLayer(ListObjectNormalDame[i].gameObject));
        }
        // Clearing makes later calls return at once, so pieces are launched only on the first hit
        // that reaches this tier.
        ListObjectNormalDame.Clear();
    }
    public void Normal1()
    {
        if (ListObjectNormalDame1.Count == 0)
            return;
        for (int i = 0; i < ListObjectNormalDame1.Count; i++)
        {
            checkDir();
            if (ListObjectNormalDame1[i].GetComponent<PolygonCollider2D>() == null)
            {
                ListObjectNormalDame1[i].gameObject.AddComponent<PolygonCollider2D>();
            }
            if (ListObjectNormalDame1[i].GetComponent<Rigidbody2D>() == null)
            {
                ListObjectNormalDame1[i].gameObject.AddComponent<Rigidbody2D>();
            }
            ListObjectNormalDame1[i].GetComponent<Rigidbody2D>().gravityScale = Gravity;
            ListObjectNormalDame1[i].GetComponent<Rigidbody2D>().AddForce(Dir.normalized * rd, ForceMode2D.Force);
            StartCoroutine(ChangeLayer(ListObjectNormalDame1[i].gameObject));
        }
        ListObjectNormalDame1.Clear();
    }
    public void Normal2()
    {
        if (ListObjectNormalDame2.Count == 0)
            return;
        for (int i = 0; i < ListObjectNormalDame2.Count; i++)
        {
            checkDir();
            if (ListObjectNormalDame2[i].GetComponent<PolygonCollider2D>() == null)
            {
                ListObjectNormalDame2[i].gameObject.AddComponent<PolygonCollider2D>();
            }
            if (ListObjectNormalDame2[i].GetComponent<Rigidbody2D>() == null)
            {
                ListObjectNormalDame2[i].gameObject.AddComponent<Rigidbody2D>();
            }
            ListObjectNormalDame2[i].GetComponent<Rigidbody2D>().gravityScale = Gravity;
            ListObjectNormalDame2[i].GetComponent<Rigidbody2D>().AddForce(Dir.normalized * rd, ForceMode2D.Force);
            StartCoroutine(ChangeLayer(ListObjectNormalDame2[i].gameObject));
        }
        ListObjectNormalDame2.Clear();
    }
    IEnumerator ChangeLayer(GameObject go)
    {
        yield return new WaitForSeconds(2.5f);
        go.layer = 18;
    }

    public void isBroken(Vector2 Direc, float Force)
    {
        Dir = Direc;
        // Thresholds are compared strictly: with DameNomarl1 = 10 and DameNormal2 = 20, a force of
        // 15 releases tier 0, tier 1 and the special pieces, while 20 also releases tier 2.
        if (Force < DameNomarl1)
        {
            Normal();
        }
        else if (Force < DameNormal2 )
        {
            Normal();
            Normal1();
            BrokenObjectSpecial();
        }
        else
        {
            Normal();
            Normal1();
            Normal2();
            BrokenObjectSpecial();
        }
        
    }

    /// <summary>
    /// Not started here; a caller must run it as a coroutine, and after one second it moves every
    /// piece collected in Start to layer 18.
    /// </summary>
    public IEnumerator ChangeAllLayer()
    {
        yield return new WaitForSeconds(1f);
        for (int i = 0; i < ListCpnCar.Count; i++)
        {
            ListCpnCar[i].gameObject.layer = 18;
        }
    }
    public void SetLayerSpecial()
    {
        if (ListSpecial.Count == 0)
            return;
        for (int i = 0; i < ListSpecial.Count; i++)
        {
            // Adds a collider on every call, even if the piece already has one.
            ListSpecial[i].AddComponent<PolygonCollider2D>();
            ListSpecial[i].gameObject.layer = 13;
        }
    }
    public void checkDir()
    {
        if (PersistentSingleton<GameManager>.Instance.isInMenu)
        {
            Dir = new Vector2(1, 1);
            rd = 850f;
        }
        else
        {
            rd = Random.Range(250f, 1000f);
        }
        
    }
    public void checkDir2()
    {
        if (PersistentSingleton<GameManager>.Instance.isInMenu)
        {
            Dir = new Vector2(1, 1);
            rd = 1500f;
        }
        else
        {
            // Outside the menu the special pieces get a push of only 0 to 5, against 1500 in the
            // menu; one roll is shared by all of them.
            rd = Random.Range(0f, 5f);
        }
    }
    public void BrokenObjectSpecial()
    {
        checkDir2();
        if (ListSpecial.Count == 0)
            return;
        for (int i = 0; i < ListSpecial.Count; i++)
        {
            // Only pieces without a body are launched, and the list is kept, so later calls skip
            // pieces freed before; Dir is used unnormalized here, so the hit vector's length
            // scales this push.
            if(ListSpecial[i].GetComponent<Rigidbody2D>()==null)
            {
                ListSpecial[i].gameObject.AddComponent<Rigidbody2D>();
                ListSpecial[i].GetComponent<Rigidbody2D>().mass = 0.025f;
                ListSpecial[i].GetComponent<Rigidbody2D>().gravityScale = 0.25f;
                ListSpecial[i].GetComponent<Rigidbody2D>().AddForce(Dir * rd, ForceMode2D.Force);

            }
        }
    } 
}

/*
 * Water surface trigger: it spawns a pooled splash where objects enter, at most once per quarter
 * second. It also records entering objects whose layer is in the mask. Update advances the
 * cooldown timer, and getTarget returns the recorded list.
 */
using System.Collections.Generic;
using UnityEngine;

public class Water2DController : MonoBehaviour
{
    [SerializeField] List<GameObject> Targets = new List<GameObject>();

    public LayerMask layers;

    float count=0;
    float timeCheck=0.25f;
    bool isBlock=false;
    // Update is called once per frame
    void Update()
    {
        // A splash resets count to zero, so the block lifts once more than 0.25 s has passed since
        // that splash.
        if (count > timeCheck)
        {
            isBlock = false;
            count = 0;
        }
        else
        {
            count += Time.deltaTime;
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    
    {
        if (!isBlock)
        {
            isBlock = true;
            count = 0;
            GameObject BongBong = PersistentSingleton<SimplePool>.Instance.GetObjectForType("bongbongwater",true);
            if (BongBong != null)
            {
                BongBong.transform.localScale = new Vector3(5, 5, 1);
                // The splash sits at the entering object's x and 0.25 below this object's y; z is
                // 0.
                BongBong.transform.position = new Vector3(collision.gameObject.transform.position.x, this.gameObject.transform.position.y  - 0.25f);
                BongBong.transform.rotation = Quaternion.Euler(-90, 0, 0);

                for (int i = 0; i < BongBong.transform.childCount; i++)
                {
                    BongBong.transform.GetChild(i).gameObject.SetActive(true);
                }
                BongBong.SetActive(true);
            }
        }

        if (PhysicsUtils.LayerIsInLayerMask(collision.gameObject.layer, layers))
        {
            // An object that enters again is added again; nothing here removes entries.
            Targets.Add(collision.gameObject);
        }
    }

    public List<GameObject> getTarget()
    {
        return Targets;
    }
}

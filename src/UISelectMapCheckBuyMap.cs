/*
 * Drives the lock animation on one map button by setting the animator's lockcanopen flag to
 * whether the current gold covers that map's price. Setup recomputes the flag on enable, in Start
 * and on every gold change, and acts only in the map selection scene. setonStart lets a caller set
 * the flag directly.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UISelectMapCheckBuyMap : MonoBehaviour
{
    private UIBtnSelectMap UIParrentSelect;
    public GameObject imglock;
    Animator anim;
    [SerializeField] bool islockcanopen = false;
    void Awake()
    {
        // anim first holds the lock image's Animator. Setup later replaces it with the Animator on
        // this object, so setonStart drives whichever one was assigned last.
        anim = imglock.GetComponent<Animator>();
        UIParrentSelect = GetComponentInParent<UIBtnSelectMap>();
		this.RegisterListener(EventID.OnChangeGold, OnchangeGoldEvent);
    }
    private void OnDestroy()
    {
		this.RemoveEvent(EventID.OnChangeGold, OnchangeGoldEvent);
	}
    private void OnEnable() {
        Setup();
    }
 
    public void setonStart(bool canopenlock)
    {
        islockcanopen=canopenlock;
        anim.SetBool("lockcanopen",islockcanopen);
    }
    void Start()
    {
       Setup();
    }

    private void OnchangeGoldEvent(object obj)
    {
        Setup();
    }

    public void Setup(){
        Scene scene = SceneManager.GetActiveScene(); 
        if(scene.name.Equals("SelectMap"))
        {
            anim = GetComponent<Animator>();
            // Rebind resets the animator to its default state before the flag is applied.
            anim.Rebind();
            if (UIParrentSelect.MapInfo != null)
            {
                print("can buy map");
                if (Economy.instance.money >= UIParrentSelect.MapInfo.Prices)
                {
                    print("cannnnnnnnnnnn lockkkkkkk");
                    islockcanopen = true;
                }
                else
                {
                    islockcanopen = false;
                }
            }
            else
            {
                print("null me r");
                islockcanopen = false;
            }
            anim.SetBool("lockcanopen", islockcanopen);
      }
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}

/*
 * Fills the skin details panel: on each OnGetInfoSkin event that carries a skin, it shows the
 * description, a status or price caption and the special-skill icon.
 */
using UnityEngine.UI;
using UnityEngine;
using Stores;

public class UIBtnSkinDetails : MonoBehaviour
{

    public Text CarDetails;
    public Text txtPrice;


    public Image ImgLink;

    public Image IconSkillSpecial;


    PlayerSkinsObjectsAble SkinInfo;


    public string ContentPrice = "PRICE:";
    public string ContentEquip = "STATUS:";






    void Awake()
    {
        this.RegisterListener(EventID.OnGetInfoSkin, OnGetInfoSkinEvent);
    }
	// Use this for initialization
	void Start ()
    {

        // The icon stays hidden until a selected skin has a special skill with an image.
        this.IconSkillSpecial.enabled = false;
	}
    void OnDestroy()
    {
        this.RemoveEvent(EventID.OnGetInfoSkin, OnGetInfoSkinEvent);

    }
    void OnGetInfoSkinEvent(object obj)
    {

        if (obj != null)
        {
            SkinInfo = (PlayerSkinsObjectsAble)obj;
            UpdateDetais();
        }
    }


    void UpdateDetais()
    {
        if (this.SkinInfo != null)
        {
            
            this.CarDetails.text = this.SkinInfo.object_description;



            // The three checks run in order, so a bought or free skin always ends with
            // ContentEquip. ContentPrice shows only for a paid, unbought, unequipped skin, and any
            // other mix keeps the previous caption.
            if (this.SkinInfo.Isbuyed == false && this.SkinInfo.Equiped == false && this.SkinInfo.isFree == false)
            {
                this.txtPrice.text = ContentPrice;
            }
            if (this.SkinInfo.Isbuyed == true)
            {
                this.txtPrice.text = ContentEquip;
            }
            if (this.SkinInfo.isFree == true)
            {
                this.txtPrice.text = ContentEquip;
            }

            // The icon needs both the flag and a sprite; a flagged skin without ImgSpecialSkill
            // hides it.
            if (SkinInfo.isHaveSpeciAllSkill)
            {
                this.IconSkillSpecial.enabled = true;
                if (SkinInfo.ImgSpecialSkill != null)
                {
                    IconSkillSpecial.sprite = SkinInfo.ImgSpecialSkill;
                }else
                {
                    this.IconSkillSpecial.enabled = false;
                }

            }else
            {
                this.IconSkillSpecial.enabled = false;
            }

        }

      
    }


}

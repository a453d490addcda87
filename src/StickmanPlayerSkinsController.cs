/*
 * On Awake, this collects the PlayerSkinsComponent children and fetches every skin from
 * LoadFromResources. It chooses the active skin, pushes that skin's sprites onto matching
 * children, and then posts OnChangeSkins with the chosen skin.
 */
using UnityEngine;

public class StickmanPlayerSkinsController : MonoBehaviour
{
    private PlayerSkinsComponent[] MyCpnSkins;
    private PlayerSkinsObjectsAble[] AllSkins;
    private PlayerSkinsObjectsAble MySkin;

    public PlayerSkinsObjectsAble getSkin(){
        return MySkin;
    }

    public void setSkin(PlayerSkinsObjectsAble v){
        MySkin = v;
    }


    // Use this for initialization
    void Awake()
    {
        MyCpnSkins = GetComponentsInChildren<PlayerSkinsComponent>();
        AllSkins = SinglentonMonoBehaviour<LoadFromResources>.instance.GetAllSkins();
        SetupSkin();
        // This is posted even when no skin was found, in which case listeners receive null.
        this.PostEvent(EventID.OnChangeSkins, MySkin);
    }



    void SetupSkin()
    {
        MySkin = GetSkinActive();
        if(MySkin!=null){
            LoadSkin(MySkin);
        }
    }

    /// <summary>
    /// A bought, equipped non-free skin wins first, and the earliest such skin in array order is
    /// taken. Otherwise the first free skin is used, and null is returned if none exists.
    /// </summary>
    PlayerSkinsObjectsAble GetSkinActive(){
        for(int i=0;i<AllSkins.Length;i++){
            if(!AllSkins[i].isFree && AllSkins[i].Isbuyed){
                if(AllSkins[i].Equiped){
                    return AllSkins[i];
                }
            }
        }
        //tiem dia nao dang free
        for(int i=0;i<AllSkins.Length;i++){
            if(AllSkins[i].isFree){//dang su dung dia nao free
                // Marks the free fallback as bought and equipped on the shared skin object itself,
                // so the change is visible to anything else holding AllSkins.
                AllSkins[i].Isbuyed = true;
                AllSkins[i].Equiped = true;   
                return AllSkins[i];
            }
        }
        return null;
    }


    void LoadSkin(PlayerSkinsObjectsAble skin)
    {
        LevelManager.Instance.ResetEquipSkin(skin);
        for (int i = 0; i < MyCpnSkins.Length; i++)
        {
            for (int j = 0; j < skin.Cpn.Length; j++)
            {
                // For each child component, only the first skin entry whose Component matches is
                // applied. Children with no matching entry keep their current sprite.
                if (MyCpnSkins[i].Cpn.Equals(skin.Cpn[j].Component))
                {
                    MyCpnSkins[i].ChangeSkin(skin.Cpn[j].SpriteCpn, skin.isFree);
                    break;
                }
            }
        }
    }

}

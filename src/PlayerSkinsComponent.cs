/*
 * Applies the sprite for one body part when an OnChangeSkins event carries a skin object. Each
 * component holds a PlayerComponentID in Cpn and takes the first sprite in the skin's Cpn list
 * whose Component equals it. Outside the menu, a paid skin is shown in white only when it is
 * bought and equipped, and a free skin is drawn in black. Inside the menu, only skins flagged
 * isTempPlate are shown, in white. ChangeSkin sets a sprite and tint directly.
 */
using UnityEngine;

public class PlayerSkinsComponent : MonoBehaviour
{
    SpriteRenderer MySprite;
    public PlayerComponentID Cpn;
    private void Awake()
    {
        this.RegisterListener(EventID.OnChangeSkins, OnPlayerChangeSkin);
        MySprite = GetComponent<SpriteRenderer>();
    }
    private void OnDestroy()
    {
        if (SinglentonMonoBehaviour<EventDispatcher>.instance != null)
        {
            this.RemoveEvent(EventID.OnChangeSkins, OnPlayerChangeSkin);
        }
    }
    void OnPlayerChangeSkin(System.Object obj)
    {
        // The payload must be a PlayerSkinsObjectsAble, or the cast throws.
        PlayerSkinsObjectsAble skinHasBe = (PlayerSkinsObjectsAble)obj;
        if (!PersistentSingleton<GameManager>.Instance.isInMenu)
        {
            if (!skinHasBe.isFree)
            {
                if (skinHasBe.Isbuyed)
                {
                    if (skinHasBe.Equiped)
                    {
                        // Stops at the first matching entry, so later entries for the same part
                        // are ignored; with no match the sprite stays unchanged.
                        foreach (var item in skinHasBe.Cpn)
                        {
                            if (Cpn.Equals(item.Component))
                            {
                                MySprite.color = Color.white;
                                MySprite.sprite = item.SpriteCpn;
                                return;
                            }
                        }
                    }
                    else
                    {
                        print("your skins is not active");
                    }
                }
                else
                {
                    print("Your skin is not buyed");
                }
            }
            else
            {
                foreach (var item in skinHasBe.Cpn)
                {
                    if (Cpn.Equals(item.Component))
                    {
                        MySprite.color = Color.black;
                        MySprite.sprite = item.SpriteCpn;
                        return;
                    }
                }
            }
        }
        else
        {
            if (skinHasBe.isTempPlate)
            {
                foreach (var item in skinHasBe.Cpn)
                {
                    if (Cpn.Equals(item.Component))
                    {
                        MySprite.color = Color.white;
                        MySprite.sprite = item.SpriteCpn;
                        return;
                    }
                }
            }
        }
    }
    public void ChangeSkin(Sprite Skin, bool isFree)
    {
        // Fetches the renderer again so this works even if called before Awake.
        MySprite = GetComponent<SpriteRenderer>();
        if (isFree)
        {
            MySprite.color = Color.black;
        }
        else
        {
            MySprite.color = Color.white;
        }
        MySprite.sprite = Skin;
    }
}

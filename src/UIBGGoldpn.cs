/*
 * Keeps a gold-panel animator disabled until an OnChangeAnimationWhenNotEnought event arrives,
 * then enables it and fires "run".
 */
using UnityEngine;
public class UIBGGoldpn : MonoBehaviour
{
    public Animator _Anim;
    private void Start()
    {
        this.RegisterListener(EventID.OnChangeAnimationWhenNotEnought, OnchangeAnimationEven);
        _Anim.enabled = false;
    }
    void OnDestroy()
    {
        this.RemoveEvent(EventID.OnChangeAnimationWhenNotEnought, OnchangeAnimationEven);
    }
    void OnchangeAnimationEven(object obj)
    {
        _Anim.enabled = true;
        _Anim.SetTrigger("run");
    }
}

/*
 * Keeps the Animator off from Start until an OnOutCar event arrives, then turns it on and fires
 * the "Stretch" trigger; DisableAnimator turns it off again.
 */
using UnityEngine;

public class PlayerAnimatorController : MonoBehaviour
{
    Animator _Anim;
    private void Awake()
    {
        this.RegisterListener(EventID.OnOutCar, OnOutCarEvent);
    }
    private void OnDestroy()
    {
        this.RemoveEvent(EventID.OnOutCar, OnOutCarEvent);
    }
    /// <summary>
    /// _Anim is assigned in Start, so this handler needs Start to have run before the event is
    /// posted.
    /// </summary>
    void OnOutCarEvent(System.Object obj)
    {
        _Anim.enabled = true;
        SetActive();
    }
    void Start()
    {
        _Anim = GetComponent<Animator>();
        _Anim.enabled = false;
    }

    public void SetActive()
    {
        _Anim.SetTrigger("Stretch");
    }
    public void DisableAnimator()
    {
        _Anim.enabled = false;
    }
}

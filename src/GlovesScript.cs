/*
 * Fires the child animator's "KnockOut" trigger when a collider enters, at most once per second.
 * CheckZone blocks repeats until Invoke clears it, and isZone tracks whether anything is inside.
 */
using UnityEngine;

public class GlovesScript : MonoBehaviour {
    private Animator Anim;
    private bool isZone;
    private bool CheckZone;
    // Use this for initialization
    void Start () {
        Anim = GetComponentInChildren<Animator>();
     
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        isZone = true;
        if (!CheckZone)
        {
            CheckZone = true;
            Anim.SetTrigger("KnockOut");
            // Invoke uses the method name as a string, so renaming timecheckzone breaks this.
            Invoke("timecheckzone", 1.0f);
        }

    }
    void timecheckzone()
    {
        CheckZone = false;
    }
    private void OnTriggerStay2D(Collider2D collision)
    {
        isZone = true;
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        isZone = false;
    }
}

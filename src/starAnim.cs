/*
 * Starts a star's Animator and Image and randomises the current clip's frame rate; setonStart
 * replays the animation after a random delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class starAnim : MonoBehaviour
{
    Animator Anim;
    Image img;
    void Start()
    {
        Anim = GetComponent<Animator>();
        img = GetComponent<Image>();
        Anim.enabled = true;
        img.enabled = true;
        print(Anim.GetCurrentAnimatorClipInfo(0)[0].clip.name);
        // Needs a clip playing on layer 0, or the index throws.
        Anim.GetCurrentAnimatorClipInfo(0)[0].clip.frameRate = Random.Range(40f, 500f);
    }

    public IEnumerator setonStart()
    {
        print("vao star");
        yield return new WaitForSeconds(Random.Range(0.02f, 2.5f));
        // Rebind resets the Animator to its default state before it is shown again.
        Anim.Rebind();
        Anim.enabled = true;
        img.enabled = true;
    }

}

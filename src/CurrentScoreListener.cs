/*
 * Keeps a static score total that grows on each OnPostScore event outside free trial, copies it to
 * ScoreManager and this object's Text, and resets it to zero when this object is destroyed.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class CurrentScoreListener : MonoBehaviour
{
    private Text CurrentScore;

    public static int numScore = 0;

    private Animator anim;
    private void Awake()
    {
        CurrentScore = GetComponent<Text>();
        CurrentScore.text = " 0";
        anim = GetComponent<Animator>();
        this.RegisterListener(EventID.OnPostScore, new Action<object>(OnPostScoreEvent));
    }
  
    void OnPostScoreEvent(object obj)
    {
        if (!LogicManager.instance.isFreeTrial)
        {
            if (obj == null)
                numScore++;
            else
            {
                // A non-null payload must be a boxed int; with a total of 3, posting 5 shows 8 and
                // replays the run animation.
                numScore += (int)obj;
                anim.ResetTrigger("run");
                  anim.SetTrigger("run");
            }
            ScoreManager.instance.currentscore = numScore;
            if (CurrentScore != null)
                CurrentScore.text = numScore.ToString();
        }
      
    }
    public void setdisableAnim()
    {
    }

    private void OnDestroy()
    {
        this.RemoveEvent(EventID.OnPostScore, new Action<object>(OnPostScoreEvent));
        // Reset static var
        numScore = 0;
    }
}

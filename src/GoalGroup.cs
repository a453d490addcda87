/*
 * Reveals up to three star images, and the connector images between them, as a filling animation,
 * then shows the bonus texts. Start hides every image and text. setupStarsAndBonus then launches
 * DelayDisplayStars. Each run of that coroutine adds one fill step, waits, and starts a new copy
 * of itself for the next step instead of looping. The chain ends once the last image for the
 * requested star count is full. The arrays are indexed directly, so stats and bonuss need one
 * entry per star and thangs needs one fewer.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GoalGroup : MonoBehaviour {
    /// <summary>
    /// Range only limits the Inspector slider, and setupStarsAndBonus can store any value. Only 1,
    /// 2 and 3 drive the animation.
    /// </summary>
    [Range(0, 3)]
    public int numStars;
    public bool isActive;
    public Image[] stats;
    public Image[] thangs;
    public Text[] bonuss;
    /// <summary>
    /// Fill is scaled by frame time. At 60 fps one step adds about 0.083, so an image fills in
    /// roughly 12 steps.
    /// </summary>
    private float speed = 5f;
    // Use this for initialization
    void Start () {
        foreach (Image stat in stats)
        {
            stat.enabled = false;
        }
        foreach (Image thang in thangs)
        {
            thang.enabled = false;
        }
        foreach (Text bonus in bonuss)
        {
            bonus.enabled = false;
        }
    }

    public void setupStarsAndBonus(int num)
    {
        // A count of zero leaves everything hidden and starts no animation.
        if (num == 0) return;
        numStars = num;
        StartCoroutine(DelayDisplayStars(numStars,0.02f));
    }
    private void OnDestroy()
    {
        StopCoroutine(DelayDisplayStars(numStars, 0.02f));
    }
    /// <summary>
    /// Each run makes at most one fill step and hands the next step to a new coroutine. The time
    /// argument sets the wait; every restarted step uses 0.02 seconds.
    /// </summary>
    IEnumerator DelayDisplayStars(int num,float time)
    {
        // One star fills stats[0] and then shows bonuss[0].
        if (num == 1)
        {
            if (!stats[0].enabled)
            {
                stats[0].enabled = true;
            }
     
            if (stats[0].fillAmount < 1)
            {
                stats[0].fillAmount += Time.deltaTime * speed;
                yield return new WaitForSeconds(time);
                StartCoroutine(DelayDisplayStars(num,0.02f));
            }
            else
            {
                bonuss[0].enabled = true;
                yield return null;
            }

        }else if (num == 2)
        {
            if (!stats[0].enabled)
            {
                stats[0].enabled = true;
            }
     
            if (stats[0].fillAmount < 1)
            {
                bonuss[0].enabled = true;
                stats[0].fillAmount += Time.deltaTime * speed;
                yield return new WaitForSeconds(time);
                StartCoroutine(DelayDisplayStars(num,0.02f));
                // Ends this run so it does not also touch thangs[0] after handing the next step
                // on.
                yield break;
            }
            if (!thangs[0].enabled)
            {
                thangs[0].enabled = true;
                // The new coroutine runs up to its first wait immediately, so the connector starts
                // filling in the same frame it is enabled.
                StartCoroutine(DelayDisplayStars(num,0.02f));
            }
            else
            {
                if (thangs[0].fillAmount < 1)
                {
                    thangs[0].fillAmount += Time.deltaTime * speed;
                    yield return new WaitForSeconds(time);
                    StartCoroutine(DelayDisplayStars(num,0.02f));
                }
                else
                {
                    if (!stats[1].enabled)
                    {
                        stats[1].enabled = true;
                    }
    
                    if (stats[1].fillAmount < 1)
                    {
                        stats[1].fillAmount += Time.deltaTime * speed;
                        yield return new WaitForSeconds(time);
                        StartCoroutine(DelayDisplayStars(num,0.02f));
                    }
                    else
                    {
                        bonuss[1].enabled = true;
                        yield return null;
                    }
                }
            }
        
        }else if (num == 3)
        {
            if (!stats[0].enabled)
            {
                stats[0].enabled = true;
            }
     
            if (stats[0].fillAmount < 1)
            {
                stats[0].fillAmount += Time.deltaTime * speed;
                yield return new WaitForSeconds(time);
                StartCoroutine(DelayDisplayStars(num,0.02f));
            }
            else
            {
                if (thangs[0].fillAmount < 1)
                {
                    if(!thangs[0].enabled)
                    {
                        bonuss[0].enabled = true;
                        thangs[0].enabled = true;
                    }                   
                    thangs[0].fillAmount += Time.deltaTime * speed;
                    yield return new WaitForSeconds(time);
                    StartCoroutine(DelayDisplayStars(num,0.02f));
                }
                else
                {
                    if (!stats[1].enabled)
                    {
                        stats[1].enabled = true;
                    }
    
                    if (stats[1].fillAmount < 1)
                    {
                        stats[1].fillAmount += Time.deltaTime * speed;
                        yield return new WaitForSeconds(time);
                        StartCoroutine(DelayDisplayStars(num,0.02f));
                    }
                    else
                    {
                        if (thangs[1].fillAmount < 1)
                        {
                            if (!thangs[1].enabled)
                            {
                                bonuss[1].enabled = true;
                                thangs[1].enabled = true;
                            }                   
                            thangs[1].fillAmount += Time.deltaTime * speed;
                            yield return new WaitForSeconds(time);
                            StartCoroutine(DelayDisplayStars(num, 0.02f));
                        }
                        else
                        {
                            // This is the last link of the chain: once stats[2] is full, the bonus
                            // appears and no further coroutine starts.
                            if (stats[2].fillAmount < 1)
                            {
                                if (!stats[2].enabled)
                                {
                                    stats[2].enabled = true;
                                }
                                stats[2].fillAmount += Time.deltaTime * speed;
                                yield return new WaitForSeconds(time);
                                StartCoroutine(DelayDisplayStars(num,0.02f));
                            }
                            else
                            {
                                bonuss[2].enabled = true;
                                yield return null;
                            }
                        }
                    }
                }
            }
        
        }
    }
}

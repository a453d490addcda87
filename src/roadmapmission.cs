/*
 * Animates a map's mission road on screen. For a count of completed missions from 0 to 3, it fills
 * road segment images and mission icon images in turn, then shows one animation object and plays
 * the "Win" sound. The count comes from the serialized roadtype at Start, or from OnNoteRoadMap
 * events that either step it up by one or set it from the event data. Each fill step is a short
 * coroutine that adds unscaled time, waits briefly in real time and starts the next one.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// On a null event the handler adds one to the stored value, so the order None, Ms1Cpl, Ms2Cpl,
/// Ms3Cpl matters. Stepping past Ms3Cpl gives a value that setState ignores.
/// </summary>
public enum RoadType
{
    None,
    Ms1Cpl,
    Ms2Cpl,
    Ms3Cpl
}
public class roadmapmission : MonoBehaviour
{

    [SerializeField]
    private RoadType roadtype;
    public RoadType getRoadType()
    {
        return roadtype;
    }
    /// <summary>
    /// Only stores the value; nothing animates until setState is called or a null event steps from
    /// it.
    /// </summary>
    public void setRoadType(RoadType r)
    {
        roadtype = r;
    }
    private int numRoad;
    /// <summary>
    /// rds holds the road segments and ChildOn the lit mission icons. Both are driven through
    /// Image.fillAmount, which shows partial progress only on images set to the Filled type.
    /// </summary>
    public Image[] rds;
    public Image[] Childoff;
    public Image[] ChildOn;
    public GameObject[] anims;
    private MapsInfoScriptObjectAble CurrentMap;

    private void Awake()
    {
        // Registered here and removed in OnDestroy, so events stop reaching the object once it is
        // destroyed.
        EventDispatcherExtension.RegisterListener(this, EventID.OnNoteRoadMap, OnNoteRoadEvent);
    }
    private void OnDestroy()
    {
        EventDispatcherExtension.RemoveEvent(this, EventID.OnNoteRoadMap, OnNoteRoadEvent);
        StopAllCoroutines();
    }
    private void OnNoteRoadEvent(object obj)
    {
        // A null payload steps roadtype up by one and animates to it. Any other payload is unboxed
        // as a RoadType and animated without being stored, so a later null event still steps from
        // the old roadtype.
        if (obj == null)
        {
            roadtype = roadtype + 1;
            setState(roadtype);
        }
        else
        {
            setState((RoadType)obj);
        }
    }
    // Use this for initialization
    void Start()
    {
        // setState runs the first fill step right away, before setonStart zeroes the images. That
        // first increment is wiped, and the chain continues from empty.
        setState(roadtype);
        setonStart();
    }
    private void setonStart()
    {
        CurrentMap = LogicManager.instance.CurrrentMap;
        for (int i = 0; i < rds.Length; i++)
        {
            rds[i].fillAmount = 0;
        }
        for (int i = 0; i < ChildOn.Length; i++)
        {
            ChildOn[i].fillAmount = 0;
        }
        for (int i = 0; i < anims.Length; i++)
        {
            anims[i].SetActive(false);
        }
    }
    /// <summary>
    /// Nothing calls this method. It indexes ChildOn by the mission list, so ChildOn must
    /// have at least as many entries as ListMissionChild.
    /// </summary>
    private void setonStart2()
    {
        CurrentMap = LogicManager.instance.CurrrentMap;
        for (int i = 0; i < rds.Length; i++)
        {
            rds[i].fillAmount = 0;
        }
        for (int i = 0; i < ChildOn.Length; i++)
        {
            ChildOn[i].fillAmount = 0;
        }
        // Requires LogicManager.instance.CurrrentMap and its MapMission to be set.
        for (int i = 0; i < CurrentMap.MapMission.ListMissionChild.Length; i++)
        {
            ChildOn[i].sprite = CurrentMap.MapMission.ListMissionChild[i].SpriteOff;
            ChildOn[i].sprite = CurrentMap.MapMission.ListMissionChild[i].SpriteOn;
            ChildOn[i].enabled = false;
        }
    }

    [SerializeField]
    private float speed = 5f;
    public void setState(RoadType road)
    {
        // Starts a coroutine without stopping any running one, so two calls close together run two
        // chains that both add to the same images.
        switch (road)
        {
            case RoadType.None:
                // The zero case just yields once and leaves the images as they are.
                StartCoroutine(DelayAddStar(0));
                break;
            case RoadType.Ms1Cpl:
                StartCoroutine(DelayAddStar(1));
                break;
            case RoadType.Ms2Cpl:
                StartCoroutine(DelayAddStar(2));
                break;
            case RoadType.Ms3Cpl:
                StartCoroutine(DelayAddStar(3));
                break;
            default:
                break;
        }
    }


    /// <summary>
    /// Each call does one step. It finds the first image not yet full in the order rds[0],
    /// ChildOn[0], rds[1], ChildOn[1], rds[2], ChildOn[2], going only as far as the count, and adds
    /// to it. It then waits 0.02 s of real time and starts a new coroutine with the same count.
    /// When every needed image is full, it shows the last animation and plays "Win", ending the
    /// chain.
    /// </summary>
    IEnumerator DelayAddStar(int missionsCompleted = 0)
    {
        // The arrays must be long enough for the count: rds and ChildOn need missionsCompleted
        // entries, and anims needs index missionsCompleted-1.
        if (missionsCompleted == 0)
        {
            yield return null;
        }
        else if (missionsCompleted == 1)
        {
            if (rds[0].fillAmount < 1)
            {
                rds[0].fillAmount += Time.unscaledDeltaTime * speed;
                // Real-time waits and unscaled steps keep the animation running while
                // Time.timeScale is 0.
                yield return new WaitForSecondsRealtime(0.02f);
                StartCoroutine(DelayAddStar(1));
            }
            else
            if (ChildOn[0].fillAmount < 1)
            {
                // fillAmount is clamped to the 0 to 1 range, so the last step cannot overshoot
                // full.
                ChildOn[0].fillAmount += Time.unscaledDeltaTime * speed;
                yield return new WaitForSecondsRealtime(0.02f);
                StartCoroutine(DelayAddStar(1));
            }
            else
            {
                // This branch starts no further coroutine, so the sound plays once per chain.
                anims[0].SetActive(true);
                SoundManager.PlaySFX(SoundManager.Load("Win"));
                yield return null;
            }
        }
        else if (missionsCompleted == 2)
        {

            if (rds[0].fillAmount < 1)
            {
                rds[0].fillAmount += Time.unscaledDeltaTime * speed;
                yield return new WaitForSecondsRealtime(0.02f);
                StartCoroutine(DelayAddStar(2));
            }
            else
            if (ChildOn[0].fillAmount < 1)
            {
                ChildOn[0].fillAmount += Time.unscaledDeltaTime * speed;
                yield return new WaitForSecondsRealtime(0.02f);
                StartCoroutine(DelayAddStar(2));
            }
            else
            if (rds[1].fillAmount < 1)
            {
                rds[1].fillAmount += Time.unscaledDeltaTime * speed;
                yield return new WaitForSecondsRealtime(0.02f);
                StartCoroutine(DelayAddStar(2));
            }
            else
            if (ChildOn[1].fillAmount < 1)
            {
                ChildOn[1].fillAmount += Time.unscaledDeltaTime * speed;
                yield return new WaitForSecondsRealtime(0.02f);
                StartCoroutine(DelayAddStar(2));
            }
            else
            {
                SoundManager.PlaySFX(SoundManager.Load("Win"));
                anims[1].SetActive(true);
                yield return null;
            }
        }
        else if (missionsCompleted == 3)
        {
            // Runs through all three segment and icon pairs before showing anims[2].
            if (rds[0].fillAmount < 1)
            {
                rds[0].fillAmount += Time.unscaledDeltaTime * speed;
                yield return new WaitForSecondsRealtime(0.02f);
                StartCoroutine(DelayAddStar(3));
            }
            else
            if (ChildOn[0].fillAmount < 1)
            {
                ChildOn[0].fillAmount += Time.unscaledDeltaTime * speed;
                yield return new WaitForSecondsRealtime(0.02f);
                StartCoroutine(DelayAddStar(3));
            }
            else
            if (rds[1].fillAmount < 1)
            {
                rds[1].fillAmount += Time.unscaledDeltaTime * speed;
                yield return new WaitForSecondsRealtime(0.02f);
                StartCoroutine(DelayAddStar(3));
            }
            else
            if (ChildOn[1].fillAmount < 1)
            {
                ChildOn[1].fillAmount += Time.unscaledDeltaTime * speed;
                yield return new WaitForSecondsRealtime(0.02f);
                StartCoroutine(DelayAddStar(3));
            }
            else
            if (rds[2].fillAmount < 1)
            {
                rds[2].fillAmount += Time.unscaledDeltaTime * speed;
                yield return new WaitForSecondsRealtime(0.02f);
                StartCoroutine(DelayAddStar(3));
            }
            else
            if (ChildOn[2].fillAmount < 1)
            {
                ChildOn[2].fillAmount += Time.unscaledDeltaTime * speed;
                yield return new WaitForSecondsRealtime(0.02f);
                StartCoroutine(DelayAddStar(3));
            }
            else
            {
                SoundManager.PlaySFX(SoundManager.Load("Win"));
                anims[2].SetActive(true);
                yield return null;
            }
        }
    }
}

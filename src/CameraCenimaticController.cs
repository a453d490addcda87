/*
 * Runs a level's intro camera cinematic once per scene, hiding the in-game UI while it plays and
 * restoring it afterwards or on skip. Start reads a flag stored per build index in StorageLocal;
 * on a first visit it hides the UI and arms a timer, otherwise it restores the UI at once. Update
 * waits timeCine seconds, starts the cinematic, then watches IsPlaying turn true and then false
 * before restoring the UI. A skip request, from OnSkipPreviewEvent or setSkip, stops the cinematic
 * and restores the UI instead.
 */
using Com.LuisPedroFonseca.ProCamera2D;

using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class CameraCenimaticController : MonoBehaviour
{
    ProCamera2DCinematics ProCamCine;


    private bool isCheck;
    private bool isPlayed;
    private float countime;
    private bool checktiming;


    [SerializeField]
    private float timeCine = 2;

    private bool stopchecktime = true;

    private bool isCheckCameraCenimatic;

    [SerializeField]
    private bool isSkip;
    private bool issKiped;
    public bool GetSkip()
    {
        return isSkip;
    }
    public void setSkip(bool v)
    {
        isSkip = v;
    }
    private void Awake()
    {
        this.RegisterListener(EventID.OnSkipPreviewEvent, OnSkipPreviewEvent);
    
    }

    private void OnDestroy()
    {
        this.RemoveEvent(EventID.OnSkipPreviewEvent, OnSkipPreviewEvent);

    }
    private void OnSkipPreviewEvent(object obj)
    {
        isSkip = true;
     
    }
    public bool GetisSkiped()
    {
        // Reads the stored seen flag for the active scene, not the local skip state.
        return SinglentonMonoBehaviour<StorageLocal>.instance.GetCameraCinematicMap(UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
      
    }

    void Start()
    {
        ProCamCine = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<ProCamera2DCinematics>();
        isCheckCameraCenimatic = SinglentonMonoBehaviour<StorageLocal>.instance.GetCameraCinematicMap(SceneManager.GetActiveScene().buildIndex);

        GUIManager.Instance.BtnSkip.SetActive(false);

        if (!isCheckCameraCenimatic)
        {
            if (PersistentSingleton<GameManager>.Instance != null)
            {
                PersistentSingleton<GameManager>.Instance.BottomPopup(false);
                PersistentSingleton<GameManager>.Instance.SetSpecialSkill(false);
                PersistentSingleton<GameManager>.Instance.setBtnHomeSplash(false);
                ProCamera2D.Instance.UpdateScreenSize(SinglentonMonoBehaviour<StorageLocal>.instance.SizeCamera, 0f, EaseType.EaseIn);
            }
            isCheckCameraCenimatic = true;
            // In free trial the scene is not marked as seen, so the cinematic plays again on the
            // next visit; the skip button is offered instead.
            if (!SinglentonMonoBehaviour<LogicManager>.instance.isFreeTrial)
            {
                SinglentonMonoBehaviour<StorageLocal>.instance.SetCameraCinematicMap(SceneManager.GetActiveScene().buildIndex, true);
            }
            else
            {
                GUIManager.Instance.setBtnSkip(true);
            }
            // Arms the timer in Update. The else branch leaves it stopped, so no cinematic starts.
            stopchecktime = false;
        }
        else
        {
            stopchecktime = true;
            if (PersistentSingleton<GameManager>.Instance != null)
            {
                PersistentSingleton<GameManager>.Instance.CheckHaveSpecialSkill();
                PersistentSingleton<GameManager>.Instance.BottomPopup(true);
                PersistentSingleton<GameManager>.Instance.setBtnHomeSplash(true);
                GUIManager.Instance.BtnSkip.SetActive(false);
                ProCamera2D.Instance.UpdateScreenSize(SinglentonMonoBehaviour<StorageLocal>.instance.SizeCamera, 0f, EaseType.EaseIn);
            }
        }


    }

    void Update()
    {

        if (stopchecktime == false)
        {
            // With timeCine 2, the cinematic starts about two seconds after the first frame.
            if (countime < timeCine)
            {
                countime += Time.deltaTime;
            }
            else
            {
                stopchecktime = true;
                if (!ProCamCine.IsPlaying)
                {
                    ProCamCine.Play();

                    if (!GUIManager.Instance.BtnSkip.activeSelf)
                    {
                        GUIManager.Instance.BtnSkip.SetActive(true);
                    }
                }
                // The next block works in two phases. It first waits to see IsPlaying true, so the
                // not-yet-started state is not taken for the end of playback.
                checktiming = true;
            }
        }


        if (checktiming == true && isCheck == false)
        {
            if (isPlayed == false)
            {
                if (ProCamCine.IsPlaying)
                {

                    isPlayed = true;
                }
                // Returning here also bypasses the skip check below, so a skip request waits until
                // playback has been seen to start.
                return;
            }
            else
            {
                if (!ProCamCine.IsPlaying)
                {
                    if (PersistentSingleton<GameManager>.Instance != null)
                    {
                        PersistentSingleton<GameManager>.Instance.CheckHaveSpecialSkill();
                        PersistentSingleton<GameManager>.Instance.BottomPopupCenimatic(true);
                        PersistentSingleton<GameManager>.Instance.setBtnHomeSplash(true);
                        GUIManager.Instance.setBtnSkip(false);
                        ProCamera2D.Instance.UpdateScreenSize(SinglentonMonoBehaviour<StorageLocal>.instance.SizeCamera, 0f, EaseType.EaseIn);
                    }
                    // isCheck keeps the UI restore from running twice.
                    isCheck = true;
                    checktiming = false;
                }
            }
        }
        if (!issKiped)
        {
            // issKiped lets this run only once. Clearing checktiming and setting stopchecktime
            // also ends the timer and the end-of-playback watch, so a skip during the initial
            // delay means Play is never called.
            if (isSkip)
            {
                issKiped = true;
                checktiming = false;
                stopchecktime = true;
                ProCamCine.Stop();
                if (PersistentSingleton<GameManager>.Instance != null)
                {
                    PersistentSingleton<GameManager>.Instance.CheckHaveSpecialSkill();
                    PersistentSingleton<GameManager>.Instance.BottomPopupCenimatic(true);
                    PersistentSingleton<GameManager>.Instance.setBtnHomeSplash(true);
                    GUIManager.Instance.setBtnSkip(false);
                    ProCamera2D.Instance.UpdateScreenSize(SinglentonMonoBehaviour<StorageLocal>.instance.SizeCamera, 0f, EaseType.EaseIn);
                }
            }
        }

    }

}

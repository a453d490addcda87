/*
 * Controls the map select screen. On start it resets sound, gold display and time scale. It shows
 * or hides its sub-panels (buy map, not enough money, IAP, loading) by fading them through UIFader
 * with a click sound. back() sets the level to "MainGamePlay" and goes through the Loading scene.
 * Instance is looked up with FindObjectOfType on first access and cached.
 */
using PandaGame;
using UnityEngine;
using UnityEngine.SceneManagement;

public class UIBGSelect : MonoBehaviour
{
    protected static UIBGSelect _instance;
    public static UIBGSelect Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(UIBGSelect)) as UIBGSelect;
            }
            return _instance;
        }
    }
    public GameObject BGBuyMap, BGNotEnough;
    public GameObject LoaddingPn;
    public GameObject ppIAP;

    /// <summary>
    /// true fades from 0 to 1 and activates the root, false fades from 1 to 0; a null target fades
    /// this whole object.
    /// </summary>
    public void FadeAlpha(bool inOrOut, GameObject target = null)
    {
        UIFader.instance.Fade(new FadeSettings
        {
            fadeGroupRoot = target == null ? this.gameObject : target,
            startAlpha = inOrOut ? 0 : 1,
            endAlpha = inOrOut ? 1 : 0,
            fadeTime = inOrOut ? UIFader.standartFadeInTime : UIFader.standartFadeOutTime,
            fadeExceptions = null,
            activateRoot = inOrOut
        });
    }
    void Awake()
    {
        LoaddingPn.SetActive(false);
    }
    private void Start()
    {
        SoundManager.UnPause();
        SoundManager.Stop();
        // Posting OnChangeGold makes listeners such as the car buttons recheck prices against the
        // current money.
        this.PostEvent(EventID.OnChangeGold);
        LoaddingPn.SetActive(false);
        // Resets the time scale to 1 so the screen runs at normal speed whatever value it had
        // before.
        Time.timeScale = 1;
    }

    /// <summary>
    /// Unlike the Set* methods, this switches the object on or off directly, with no fade and no
    /// sound.
    /// </summary>
    public void SetGoFade(GameObject Go, bool isfade)
    {
        Go.SetActive(isfade);
    }
    public void SetBgBuyMap(bool isEnable)
    {
        SoundManager.PlaySFX("click");
        FadeAlpha(isEnable, BGBuyMap);
    }
    public void SetBGNotEnough(bool isEnable)
    {
        SoundManager.PlaySFX("click");
        FadeAlpha(isEnable, BGNotEnough);
    }
    public void SetppIAP(bool isEnable)
    {
        SoundManager.PlaySFX("click");
        FadeAlpha(isEnable, ppIAP);
    }

    public void SetLoaddingPn(bool IsEnable)
    {
        SoundManager.PlaySFX("click");
        FadeAlpha(IsEnable, LoaddingPn);
    }

    public void back()
    {
        SoundManager.PlaySFX("click");
        GameManager.Instance._CanInvoke();
        StorageLocal.instance.setCurrentLevel("MainGamePlay");
        SceneManager.LoadScene("Loading");
    }
}

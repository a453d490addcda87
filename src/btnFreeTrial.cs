/*
 * Starts a free-trial play of the selected map after a rewarded ad. Selecting a map posts its
 * info, which this stores before binding the button, and a click asks AdsManager for a reward
 * video. A bool result arriving through OnFreeTrial sets the trial flag; when it is true and a map
 * is known, that map loads through the Loading scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class btnFreeTrial : MonoBehaviour
{
    private MapsInfoScriptObjectAble MyMap;

    [SerializeField]
    private Button MyButton;

    private bool isClicked;

    // Use this for initialization
    void Awake()
    {
        this.RegisterListener(EventID.OnBtnSelectMapInfo, GetInfoMapEvent);
        this.RegisterListener(EventID.OnFreeTrial, OnFreeEvent);
    }
    private void OnFreeEvent(object obj)
    {
        bool freeval = false;
        // A null payload counts as false, so the flag is cleared and nothing loads.
        if (obj != null)
        {
            freeval = ((bool)obj);
        }
        SinglentonMonoBehaviour<LogicManager>.instance.isFreeTrial = freeval;

        if (SinglentonMonoBehaviour<LogicManager>.instance.isFreeTrial && MyMap != null)
        {
            // Map ID 3 gives the scene name "LV3", which is saved as the current level before the
            // switch to the Loading scene.
            string nameScene = ("LV" + MyMap.ID);
           
            PersistentSingleton<GameManager>.Instance.isInMenu = false;
            UIBGSelect.Instance.SetGoFade(UIBGSelect.Instance.LoaddingPn, true);
            gameObject.SetActive(false);
            SinglentonMonoBehaviour<StorageLocal>.instance.setCurrentLevel(nameScene);
            UnityEngine.SceneManagement.SceneManager.LoadScene("Loading");
        }
        }

    private void OnDestroy()
    {
        this.RemoveEvent(EventID.OnBtnSelectMapInfo, GetInfoMapEvent);
        this.RemoveEvent(EventID.OnFreeTrial, OnFreeEvent);
    }
    private void OnClick()
    {
        isClicked = true;
        AdsManager.Instance._ShowReward(RewardType.ForFreeTrial);
        PersistentSingleton<FBManager>.Instance.FollowWatchVideo("Video.Reward_Freetrial");
        SoundManager.PlaySFX("click");
    }
    private void GetInfoMapEvent(object obj)
    {
        if (obj != null)
        {
            MyMap = (MapsInfoScriptObjectAble)obj;

            // Removing first keeps repeated map selections from stacking duplicate click handlers.
            MyButton.onClick.RemoveListener(OnClick);
            MyButton.onClick.AddListener(OnClick);
        }
        else
        {
            print("not get map info");
        }
    }
}

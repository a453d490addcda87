/*
 * Runs the play button on the map select screen. The selected map arrives through
 * OnBtnSelectMapInfo and is also passed straight on to LogicManager. Once a map is set, a click
 * turns off free trial mode and marks the game as out of the menu. It then stores "LV" plus the
 * map ID as the current level, shows the loading panel and loads the Loading scene asynchronously.
 */
using PandaGame;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UIBtnMapPlay : MonoBehaviour
{
    [SerializeField] private MapsInfoScriptObjectAble MapInfo;
    [SerializeField] private Button MyButton;

    bool isLoading;
    private void Start()
    {
        this.RegisterListener(EventID.OnBtnSelectMapInfo, OnGetInfoMapEvent);
        MyButton.onClick.AddListener(() =>
        {
            MyButtonAction();
        });
        isLoading = false;
    }
    private void OnDestroy()
    {
        this.RemoveEvent(EventID.OnBtnSelectMapInfo, OnGetInfoMapEvent);
    }

    private void MyButtonAction()
    {
        SoundManager.PlaySFX("click");

        if (MapInfo != null)
        {
            LogicManager.instance.isFreeTrial = false;
            // For a map with ID 3 the stored level name is "LV3".
            string LVname = "LV" + MapInfo.ID;
            GameManager.Instance.isInMenu = false;
            StorageLocal.instance.setCurrentLevel(LVname);
            LogicManager.instance.CurrrentMap = MapInfo;
            // SetGoFade turns the loading panel on at once, with no fade-in.
            UIBGSelect.Instance.SetGoFade(UIBGSelect.Instance.LoaddingPn, true);
            StartCoroutine(LoadYourAsyncScene("Loading"));
        }
    }

    void OnGetInfoMapEvent(object obj)
    {
        // A null payload clears the selection, so later clicks do nothing; a payload that is not a
        // map throws at the cast.
        MapInfo = (MapsInfoScriptObjectAble)obj;
        LogicManager.instance.CurrrentMap = MapInfo;
    }


    /// <summary>
    /// Only waits, printing each frame; the scene switches by itself when loading finishes because
    /// allowSceneActivation keeps its default of true.
    /// </summary>
    IEnumerator LoadYourAsyncScene(string LevelScene)
    {
        AsyncOperation asyncLoad = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(LevelScene);

        // Wait until the asynchronous scene fully loads
        while (!asyncLoad.isDone)
        {
            print("loading...");
            yield return null;
        }
    }
}

/*
 * Loading scene script: it reads the level name stored as current and loads that scene
 * asynchronously. It yields once per frame until the load finishes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;

public class UILoading : MonoBehaviour
{

	private bool isLoading;
    private string NameLevel="";

    void Start()
    {
        NameLevel = SinglentonMonoBehaviour<StorageLocal>.instance.GetCurrentLevel();
        StartCoroutine(LoadYourAsyncScene(NameLevel));
    }

    private void OnDestroy()
    {
    }
    IEnumerator LoadYourAsyncScene(string nameLevel)
    {
        AsyncOperation asyncLoad = SceneManager.LoadSceneAsync(nameLevel);
        while (!asyncLoad.isDone)
        {
            if (!isLoading)
            {
                isLoading = true;

            }
            yield return null;
        }
    }
}

/*
 * Writes the stored best score for the current level into this Text. In free-trial mode the text
 * and the serialized Score stay as they are.
 */
using UnityEngine;
using UnityEngine.UI;
using Stores;

public class UIUpdateBestScore : MonoBehaviour
{
    Text MyScore;
    [SerializeField] string Score = "0";
    public void Start()
    {
       
        if (!SinglentonMonoBehaviour<LogicManager>.instance.isFreeTrial)
        {
            MyScore = GetComponent<Text>();
            Score = ScoreManager.instance.GetscoreByLevel(SinglentonMonoBehaviour<StorageLocal>.instance.GetCurrentLevel());
            MyScore.text = Score;
        }
    }
}

/*
 * Keeps per-level scores in PlayerPrefs under "_Score" plus the level name from
 * StorageLocal.GetCurrentLevel, along with one separate "CurrentScore" value. The score property
 * looks the level up again on each read and write. It therefore targets whichever level is current
 * at that moment.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ScoreManager : MonoBehaviour
{
    static ScoreManager _instance;
    private string LevelScene = string.Empty;
    /// <summary>
    /// Creates the manager on first access and keeps its GameObject across scene loads; nothing
    /// else assigns _instance.
    /// </summary>
    public static ScoreManager instance
    {
        get
        {
            if (!_instance)
            {
                _instance = new GameObject("ScoreManager").AddComponent<ScoreManager>();
                DontDestroyOnLoad(_instance.gameObject);
            }
            return _instance;
        }
    }
    public const int defaultScoreAmount = 0;

    /// <summary>
    /// Holds the last value written; reads go to PlayerPrefs instead.
    /// </summary>
    int _Score = -1;
    private void Start()
    {
        LevelScene = StorageLocal.instance.GetCurrentLevel();
    }
    public string Getscore()
    {
        // Adds a trailing space, so a stored 120 gives "120 ".
        return score + " ";
    }
    /// <summary>
    /// Reads "_ScoreLV" + index, the "_Score" + level keys that the score setter writes for levels
    /// LV0, LV1 and so on.
    /// </summary>
    public int GetScoreAllLevel()
    {
        int sceneCount = SceneManager.sceneCountInBuildSettings;
        int ScoreTotal = 0;
        // With 5 scenes in build settings this sums _ScoreLV0 to _ScoreLV4; missing keys add 0.
        for (int i = 0; i < sceneCount; i++)
        {
            ScoreTotal += PlayerPrefs.GetInt("_ScoreLV" + i, 0);
        }
        return ScoreTotal;
    }

    public string GetscoreByLevel(string Level)
    {
        return PlayerPrefs.GetInt("_Score" + Level, 0).ToString();
    }
    public int GetscoreByLevel_Int(string Level)
    {
        return PlayerPrefs.GetInt("_Score" + Level, 0);
    }

    public int score
    {
        set
        {
            _Score = value;
            LevelScene = StorageLocal.instance.GetCurrentLevel();
            PlayerPrefs.SetInt("_Score" + LevelScene, _Score);
            // Flushes to disk at once, which the currentscore setter does not do.
            PlayerPrefs.Save();
        }

        get
        {
            // Every read, the first after startup too, returns the stored value for the current
            // level.
            if (_Score == -1)
            {
                _Score = defaultScoreAmount;
            }
            LevelScene = StorageLocal.instance.GetCurrentLevel();            
            return PlayerPrefs.GetInt("_Score" + LevelScene, 0);
        }
    }
    public int currentscore
    {
        set
        {
            PlayerPrefs.SetInt("CurrentScore", value);
        }

        get
        {
            return PlayerPrefs.GetInt("CurrentScore", 0);
        }
    }
}

/*
 * Activates the Google Play Games platform on start, requests sign-in and reports best gold and
 * level scores through Unity's Social API. On Android it posts to per-level boards; on iPhone only
 * best gold and the all-levels total go to the TopCoin and TopScore ids. ShowLeaderBroad repeats
 * the same posting before opening the leaderboard UI. Values come from the StorageLocal and
 * ScoreManager singletons, which must exist before these calls.
 */
using GooglePlayGames.BasicApi;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class LeaderBroadController : MonoBehaviour
{

    /// <summary>
    /// These ids are used only on iPhone; Android uses the literal ids in Post.
    /// </summary>
    private string TopScore = "TopScore";
    private string TopCoin = "TopCoin";
    void Start()
    {
        PlayGamesPlatform.Activate();
        login();

    }
    public void login()
    {
        // Sign-in is requested only when the user is not already signed in, and the empty callback
        // discards its result; posting below does not wait for it.
        if (!Social.localUser.authenticated)
        {
            Social.localUser.Authenticate((bool success) =>
            {
            });
        }
        if (Application.platform == RuntimePlatform.Android)
        {
            Post();
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            PostScore(SinglentonMonoBehaviour<StorageLocal>.instance.BestGold, TopCoin);
            PostScore(ScoreManager.instance.GetScoreAllLevel(), TopScore);
        }
    }
    /// <summary>
    /// Reports one score to the board with this id; the empty callback ignores whether the report
    /// succeeded.
    /// </summary>
    public void PostScore(int Score, string id)
    {

        Social.ReportScore(Score, id, (bool success) =>
        {
        });
    }

    public void ShowLeaderBroad()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            Post();
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            PostScore(SinglentonMonoBehaviour<StorageLocal>.instance.BestGold, TopCoin);
            PostScore(ScoreManager.instance.GetScoreAllLevel(), TopScore);
        }

        // Opens the leaderboard UI after the scores above are reported; on other platforms nothing
        // is posted first.
        Social.ShowLeaderboardUI();

    }
    /// <summary>
    /// Android only: best gold, the all-levels total and one score per level key LV0 to LV16,
    /// nineteen reports in all.
    /// </summary>
    private void Post()
    {
        PostScore(SinglentonMonoBehaviour<StorageLocal>.instance.BestGold, "LEADERBOARD_ID_BEST_GOLD");
        PostScore(ScoreManager.instance.GetScoreAllLevel(), "LEADERBOARD_ID_ALL_LEVELS");
        PostScore(ScoreManager.instance.GetscoreByLevel_Int("LV0"), "LEADERBOARD_ID_LV0");
        PostScore(ScoreManager.instance.GetscoreByLevel_Int("LV1"), "LEADERBOARD_ID_LV1");
        PostScore(ScoreManager.instance.GetscoreByLevel_Int("LV2"), "LEADERBOARD_ID_LV2");
        PostScore(ScoreManager.instance.GetscoreByLevel_Int("LV3"), "LEADERBOARD_ID_LV3");
        PostScore(ScoreManager.instance.GetscoreByLevel_Int("LV4"), "LEADERBOARD_ID_LV4");
        PostScore(ScoreManager.instance.GetscoreByLevel_Int("LV5"), "LEADERBOARD_ID_LV5");
        PostScore(ScoreManager.instance.GetscoreByLevel_Int("LV6"), "LEADERBOARD_ID_LV6");
        PostScore(ScoreManager.instance.GetscoreByLevel_Int("LV7"), "LEADERBOARD_ID_LV7");
        PostScore(ScoreManager.instance.GetscoreByLevel_Int("LV8"), "LEADERBOARD_ID_LV8");
        PostScore(ScoreManager.instance.GetscoreByLevel_Int("LV9"), "LEADERBOARD_ID_LV9");
        PostScore(ScoreManager.instance.GetscoreByLevel_Int("LV10"), "LEADERBOARD_ID_LV10");
        PostScore(ScoreManager.instance.GetscoreByLevel_Int("LV11"), "LEADERBOARD_ID_LV11");
        PostScore(ScoreManager.instance.GetscoreByLevel_Int("LV12"), "LEADERBOARD_ID_LV12");
        PostScore(ScoreManager.instance.GetscoreByLevel_Int("LV13"), "LEADERBOARD_ID_LV13");
        PostScore(ScoreManager.instance.GetscoreByLevel_Int("LV14"), "LEADERBOARD_ID_LV14");
        PostScore(ScoreManager.instance.GetscoreByLevel_Int("LV15"), "LEADERBOARD_ID_LV15");
        PostScore(ScoreManager.instance.GetscoreByLevel_Int("LV16"), "LEADERBOARD_ID_LV16");
    }

    /// <summary>
    /// Requests sign-in and, only on success, casts Social.Active to PlayGamesPlatform to place
    /// popups at the bottom; the cast needs Activate to have run first.
    /// </summary>
    public void SetPopUpGravity()
    {
        Social.localUser.Authenticate((bool success) =>
        {
            if (success)
            {
                ((PlayGamesPlatform)Social.Active).SetGravityForPopups(Gravity.BOTTOM);
            }
        });
    }
}

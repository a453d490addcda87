using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScoreTests
{
    // The score counter on the level's HUD counts OnPostScore events; the finish keeps the best score.
    [Fact]
    public void ScoreCounterCountsPostedScoresButNotDuringAFreeTrial()
    {
        Host.Start("LV0");
        int start = CurrentScoreListener.numScore;
        Text score = Host.Find<Text>("TxtScore");

        EventDispatcher.instance.PostEvent(EventID.OnPostScore);
        Assert.Equal(start + 1, CurrentScoreListener.numScore);
        EventDispatcher.instance.PostEvent(EventID.OnPostScore, 300);
        Assert.Equal(start + 301, CurrentScoreListener.numScore);
        Assert.Equal((start + 301).ToString(), score.text);
        Assert.Equal(start + 301, ScoreManager.instance.currentscore);

        LogicManager.instance.isFreeTrial = true;
        EventDispatcher.instance.PostEvent(EventID.OnPostScore, 300);
        Assert.Equal(start + 301, CurrentScoreListener.numScore);

        // The first finish after a launch keeps the higher best score saved before it.
        LogicManager.instance.isFreeTrial = false;
        PlayerPrefs.SetInt("_ScoreLV0", 100000);
        GameManager.Instance.EndGame();
        Assert.Equal(100000, ScoreManager.instance.GetscoreByLevel_Int("LV0"));
        Assert.False(Host.Find<Image>("BestScore").enabled);
        Assert.Empty(EngineHost.Exceptions);
    }
}

using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScoreTests
{
    // The score counter on the level's HUD counts OnPostScore events.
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
        Assert.Empty(EngineHost.Exceptions);
    }
}

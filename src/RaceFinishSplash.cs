/*
 * Fills the end-of-race popup from a RaceStats object. It shows the run's score and records a new
 * best, writes air time, height, distance, fractures and earnings, and shows the goal with its
 * reward. Start applies one font to the popup's Text components. ShowRaceStats is the entry point
 * and calls SetupScore first, which consumes and then clears the static run score.
 */
using UnityEngine;
using UnityEngine.UI;

public class RaceFinishSplash : MonoBehaviour
{
	[Header("RaceStats")]
	public Text airTimeValueText;
	public Text maxHeightValueText;
	public Text maxDistanceValueText;
	public Text fracturesCountValueText;
	public Text totalMoneyEarnedText;
    public Text raceFinishedText;
    public Image levelGoalFailedImage;
    public Image levelGoalCompletedImage;
    public Text LevelGoalText;
    public Text levelGoalRewardText;
    public Text TxtCuxtomBonus;
    public GameObject goalGroup;
    public Text airTimeStatText;
    public Text maxHeightStatText;
    public Text maxDistanceStatText;
    public Text fracturesStatText;
    [Header("Rewarded")]
    public Text rewardedCoinsText;
    [Header("Goal")]
    public Text Goaltxt;
    public Text Bonus;
    public GameObject rewardedCoinsAnimationRoot;
    [Header("Score")]
    public Image BestScoreImg;
    public Text TotalScoreVal;

    [Header("Font")]
    public Font FontFinish;

    /// <summary>
    /// Filled in Start. GetComponentsInChildren without includeInactive skips Text under inactive
    /// objects, so those keep their own font.
    /// </summary>
    Text[] AllTextInFinishPopUp;
    /// <summary>
    /// Set by the first call that has a completed goal and never cleared in this class, so later
    /// calls leave the reward at the default +0.
    /// </summary>
    bool isCarculatedStats = false;
    void Start()
    {
        AllTextInFinishPopUp = this.GetComponentsInChildren<Text>();
        foreach (Text item in AllTextInFinishPopUp)
        {
            item.font = FontFinish;
        }
    }
    void OnDestroy()
    {
    }
    /// <summary>
    /// Example: a best score of 120 and a run score of 150 makes 150 the new best and shows
    /// BestScoreImg, while a run score of 120 keeps the best and hides the image. Because numScore
    /// is reset to 0 afterwards, a second call shows 0.
    /// </summary>
    public void SetupScore()
    {
        int score = CurrentScoreListener.numScore;
        TotalScoreVal.text = score.ToString();
        if (ScoreManager.instance.score < score)
        {
            ScoreManager.instance.score = score;
            BestScoreImg.enabled = true;
        }
        else
        {
            BestScoreImg.enabled = false;
        }
        CurrentScoreListener.numScore = 0;
    }
	public void ShowRaceStats(RaceStats Stats)
    { 
        SoundManager.Pause(); // stop sond when ragdol fell over
        SetupScore();

        airTimeStatText.text = "Air time:";
        maxHeightStatText.text = "Height:";
        maxDistanceStatText.text = "Distance:";
        fracturesStatText.text = "Fractures:";
        raceFinishedText.text = "LEVEL COMPLETED!";
        // The n1 format gives one decimal place with the current culture's group separators, so
        // 1234.56 shows as 1,234.6 under an English culture.
        airTimeValueText.text = Stats.airTime.ToString("n1") + "s";
		maxHeightValueText.text = Stats.maxHeight.ToString("n1") + "m";
		maxDistanceValueText.text = Stats.maxDistance.ToString("n1") + "m";
        TxtCuxtomBonus.text = Stats.percentCar.ToString() + "%";
        levelGoalRewardText.text = "+" + 0; ;
        fracturesCountValueText.text = Stats.fracturesCount.ToString();
        totalMoneyEarnedText.text = Economy.IntToCurrencyString(Stats.totalMoneyEarnfinal);
        if (Stats.goal != null)
        {
            Goaltxt.text = Stats.goal.goalDisplayName;
            if (Stats.goal.progress == GoalProgress.completed)
            {
                if (!isCarculatedStats)
                {
                    isCarculatedStats = true;
                    // The reward shown is the goal's numStats value, written only once per
                    // component because of the flag above.
                    levelGoalRewardText.text = "+" + Stats.goal.Stats.numStats.ToString();
                }
            }
            else if (Stats.goal.progress == GoalProgress.failed)
            {
                print("MISSION FAIL !");
            }
        }
        else
        {
            // Hidden when the race has no goal; nothing in this class shows the group again.
            goalGroup.SetActive(false);
        }
	}
}

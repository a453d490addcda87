/*
 * Serializable goal records that hold names, star data, a reward and progress.
 */
using UnityEngine;

[System.Serializable]
public class Stats
{
    public int numStats;
    public int val;
}
[System.Serializable]
public class LevelGoal {
    public string goalName;
    public string goalDisplayName;
    public Stats Stats;
    public float goalReward = 1;
    public GoalProgress progress;
}

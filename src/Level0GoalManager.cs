/*
 * Grades a race by the furthest distance reached, awarding one of three coin amounts read from the
 * current map's mission. Start copies those amounts once, so GetGoal depends on Start having run
 * first; with no current map they stay zero.
 */
using UnityEngine;

public class Level0GoalManager : LevelGoalManager
{
    private MapsInfoScriptObjectAble map;
    public float targetDistance;
    public float targetDistance1;
    public float targetDistance2;
    int Coin1Val, Coin2Val, Coin3Val;
    protected override void Awake()
    {
        base.Awake();
    }
    private void Start()
    {
         if (SinglentonMonoBehaviour<LogicManager>.instance.CurrrentMap != null)
        {
            map = SinglentonMonoBehaviour<LogicManager>.instance.CurrrentMap;
            Coin1Val = map.MapMission.MissionMap.MissionVal1;
            Coin2Val = map.MapMission.MissionMap.MissionVal2;
            Coin3Val = map.MapMission.MissionMap.MissionVal3;

        }
    }
    public override LevelGoal GetGoal(RaceStats raceStats)
    {
        // Below 50 marks failure; from 50 up to 100 no branch runs, so the goal keeps whatever
        // state it already had.
        if (raceStats.maxDistance < 50)
        {
            goal.progress = GoalProgress.failed;
        }

        if (raceStats.maxDistance >= 100f && raceStats.maxDistance < 150f)
        {
            goal.progress = GoalProgress.completed;
            goal.Stats.numStats = Coin1Val;
            print("zo 1");
        }

        // For example, a maxDistance of 175 lands here: the goal is completed and awards Coin2Val.
        if (raceStats.maxDistance >= 150f && raceStats.maxDistance < 200f)
        {
            goal.progress = GoalProgress.completed;
            goal.Stats.numStats = Coin2Val;
            print("zo 2");
        }

        if (raceStats.maxDistance >= 200f)
        {
            print("zo 3");
            goal.progress = GoalProgress.completed;
            goal.Stats.numStats = Coin3Val;
        }


        print("RACE :" + raceStats.maxDistance);
        return goal;
    }
}

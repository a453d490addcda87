/*
 * Awake publishes the most recently awakened instance statically; both GetGoal overloads ignore
 * their argument and return the stored goal unchanged.
 */
using CarControl;
using UnityEngine;
using Random = UnityEngine.Random;

public class LevelGoalManager : MonoBehaviour
{
    public static LevelGoalManager instance;
    public LevelGoal goal;

    protected virtual void Awake()
    {
        instance = this;
    }
    public virtual LevelGoal GetGoal(RaceStats raceStats)
    {
        return goal;
    }
    public virtual LevelGoal GetGoal(LevelGoal g)
    {
        return goal;
    }
}

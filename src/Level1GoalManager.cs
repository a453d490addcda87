/*
 * Goal manager for level one that stores and returns whatever goal it is given.
 */
using UnityEngine;

public class Level1GoalManager : LevelGoalManager {

	// Use this for initialization
	protected override void Awake () {
        base.Awake();
	}

    public override LevelGoal GetGoal(LevelGoal _goal)
    {
        goal = _goal;
        return goal;
    }
}

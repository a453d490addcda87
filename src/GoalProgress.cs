/// <summary>
/// A level goal's result; none until a goal script or the goal manager decides it.
/// </summary>
public enum GoalProgress
{
    none,
    completed,
    failed
}

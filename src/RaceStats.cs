/// <summary>
/// One run's statistics, filled by RaceStatsManager and shown on the finish panel.
/// </summary>
public class RaceStats
{
    public float airTime;
    public float maxHeight;
    public float maxDistance;
    public int fracturesCount;
    public int percentCar;
    public LevelGoal goal;
    public int totalMoneyEarnfinal;
}

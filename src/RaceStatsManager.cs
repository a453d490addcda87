using UnityEngine;

/// <summary>
/// Follows the driver from the start of the run and works out the final stats and gold at the end.
/// </summary>
public class RaceStatsManager : MonoBehaviour
{
    public static RaceStatsManager instance;
    public RaceStats currentRaceStats = new RaceStats();

    private bool isRacing;
    private bool hasStarted;
    private Vector3 startPosition;

    void Awake()
    {
        instance = this;
    }

    public void StartRace()
    {
        GameObject player = PersistentSingleton<GameManager>.Instance.Player;
        if (player != null)
        {
            startPosition = player.transform.position;
        }
        isRacing = true;
        hasStarted = true;
    }

    void Update()
    {
        // The special skill can start the run before the gas does (UIBtnSpecialSkill sets gameplay).
        if (!hasStarted && PersistentSingleton<GameManager>.Instance.gameState == GameState.gameplay)
        {
            StartRace();
        }
        GameObject player = PersistentSingleton<GameManager>.Instance.Player;
        if (!isRacing || player == null)
        {
            return;
        }
        Vector3 offset = player.transform.position - startPosition;
        currentRaceStats.maxDistance = Mathf.Max(currentRaceStats.maxDistance, offset.x);
        currentRaceStats.maxHeight = Mathf.Max(currentRaceStats.maxHeight, offset.y);
        PlayerController playerCtrl = PersistentSingleton<GameManager>.Instance._PlayerCtrl;
        StickmanPlayer stickman = player.GetComponent<StickmanPlayer>();
        if (playerCtrl != null && playerCtrl.isOutCar && stickman != null && !stickman.isGrounded)
        {
            currentRaceStats.airTime += Time.deltaTime;
        }
    }

    public void SetFracturesCount(int count)
    {
        currentRaceStats.fracturesCount = count;
    }

    public RaceStats FinishRace()
    {
        isRacing = false;
        RaceStats stats = currentRaceStats;
        stats.percentCar = GetBonusPercent();
        if (LevelGoalManager.instance != null)
        {
            stats.goal = LevelGoalManager.instance.GetGoal(stats);
        }
        // Gold: 1 a metre of distance, 2 a metre of height, 5 a second in the air and 10 a fracture,
        // raised by percentCar percent, plus the goal's reward when the goal is completed.
        float gold = stats.maxDistance + stats.maxHeight * 2f + stats.airTime * 5f + stats.fracturesCount * 10f;
        stats.totalMoneyEarnfinal = Mathf.RoundToInt(gold * (1f + stats.percentCar / 100f));
        if (stats.goal != null && stats.goal.progress == GoalProgress.completed && stats.goal.Stats != null)
        {
            stats.totalMoneyEarnfinal += stats.goal.Stats.numStats;
        }
        return stats;
    }

    int GetBonusPercent()
    {
        int percent = 0;
        GameObject car = PersistentSingleton<GameManager>.Instance.Car;
        if (car != null && car.GetComponent<SimpleCarController>() != null)
        {
            percent += car.GetComponent<SimpleCarController>().MyCarInfo._CarInfo.bonusGoldPecent;
        }
        foreach (PlayerSkinsObjectsAble skin in SinglentonMonoBehaviour<LoadFromResources>.instance.GetAllSkins())
        {
            if (skin.Equiped)
            {
                percent += skin.bonusGoldPercent;
                break;
            }
        }
        return percent;
    }
}

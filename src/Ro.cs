/*
 * Counts trigger entries and awards three tiered goals as the count reaches Num1, Num2 and Num3.
 * Tier scores come from the current map's mission values and stay 0 if there is no map. Each tier
 * fires once, updates one reused LevelGoal, hands it to LevelGoalManager, posts both events and
 * spawns "Goal" text.
 */
using UnityEngine;

public class Ro : MonoBehaviour {
    [SerializeField]
    private int Num1;
    [SerializeField]
    private int Num2;
    [SerializeField]
    private int Num3;

    /// <summary>
    /// One LevelGoal serves every tier, so numStats accumulates: after tiers 1 and 2 it holds
    /// Score1 + Score2.
    /// </summary>
    private LevelGoal goal;
    public GameObject Point;
    int Score1;
    int Score2;
    int Score3;
    [SerializeField]
    private int CountBox;


    bool isdavao1, isdavao2, isdavao3;
    // Use this for initialization
    void Start () {
        goal = new LevelGoal();
        goal.Stats = new Stats();
        if(SinglentonMonoBehaviour<LogicManager>.instance.CurrrentMap !=null)
        {
            Score1 = SinglentonMonoBehaviour<LogicManager>.instance.CurrrentMap.MapMission.MissionMap.MissionVal1;
            Score2 = SinglentonMonoBehaviour<LogicManager>.instance.CurrrentMap.MapMission.MissionMap.MissionVal2;
            Score3 = SinglentonMonoBehaviour<LogicManager>.instance.CurrrentMap.MapMission.MissionMap.MissionVal3;
        }
       
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Every collider entry counts, including the same object entering again.
        CountBox++;
        checkBox();
    }
    void checkBox()
    {
        // The tiers cover [Num1, Num2), [Num2, Num3) and [Num3, ∞). With 3, 6 and 10: counts 3–5
        // give tier 1, 6–9 tier 2 and 10+ tier 3. Below Num1 nothing happens. Because the count
        // rises by one, ascending thresholds reach each tier in turn.
        if (CountBox >= Num1 && CountBox < Num2)
        {
            if (!isdavao1)
            {
                isdavao1 = true;
                goal.progress = GoalProgress.completed;
                goal.Stats.numStats += Score1;

                LevelGoalManager.instance.GetGoal(goal);
                print(" nho them animation");
                EventDispatcherExtension.PostEvent(this, EventID.OnNoteRoadMap);
                EventDispatcherExtension.PostEvent(this, EventID.OnPostScore, Score1);

                // The text spawns 5 units left of and 10 units above the box.
                GameObject obj = Instantiate(Point, new Vector3(this.transform.position.x - 5, this.transform.position.y + 10, 0), Quaternion.identity);
                RisingText text = obj.GetComponent<RisingText>();
                text.setup("Goal", 0, 0.5f, 150);
            }
                

        }
        else if (CountBox >= Num2 && CountBox < Num3)
        {
            if (!isdavao2)
            {
                isdavao2 = true;
                goal.progress = GoalProgress.completed;
                goal.Stats.numStats += Score2;
                LevelGoalManager.instance.GetGoal(goal);

                EventDispatcherExtension.PostEvent(this, EventID.OnNoteRoadMap);
                EventDispatcherExtension.PostEvent(this, EventID.OnPostScore, Score2);

                GameObject obj = Instantiate(Point, new Vector3(this.transform.position.x - 5, this.transform.position.y + 10, 0), Quaternion.identity);
                RisingText text = obj.GetComponent<RisingText>();
                text.setup("Goal", 0, 0.5f, 150);
            }
            
        }
        else if (CountBox >= Num3)
        {


            if (!isdavao3)
            {
                isdavao3 = true;
                goal.progress = GoalProgress.completed;
                goal.Stats.numStats += Score3;
                LevelGoalManager.instance.GetGoal(goal);

                EventDispatcherExtension.PostEvent(this, EventID.OnNoteRoadMap);
                EventDispatcherExtension.PostEvent(this, EventID.OnPostScore, Score3);

                GameObject obj = Instantiate(Point, new Vector3(this.transform.position.x - 5, this.transform.position.y + 10, 0), Quaternion.identity);
                RisingText text = obj.GetComponent<RisingText>();
                text.setup("Goal", 0, 0.5f, 150);
            }
            
        }
    }

}

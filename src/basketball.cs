/*
 * Scores a hoop once when a Player-tagged collider enters: posts both events, adds numStar to the
 * level goal and marks it completed. isGoal is per hoop.
 */
using UnityEngine;

public class basketball : MonoBehaviour {
    private bool isGoal;
    [SerializeField]
    private int numStar;
    // Use this for initialization
    static string Mission = "BasketsBall";
    void Start () {
		
	}
    public void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.CompareTag("Player") && !isGoal)
        {
            isGoal = true;

    
            
            EventDispatcherExtension.PostEvent(this, EventID.OnNoteRoadMap);
            EventDispatcherExtension.PostEvent(this, EventID.OnPostScore, numStar);
            LevelGoalManager.instance.goal.Stats.numStats += numStar;
            LevelGoalManager.instance.goal.progress = GoalProgress.completed;
        }
    }
}

/*
 * On the first Ball to enter, scores a goal once. isChecked limits this keeper to one hit, and the
 * ball's isgoal stops other keepers from scoring the same ball. Each counted entry also slows the
 * ball.
 */
using UnityEngine;

public class GoalKeeper : MonoBehaviour {
    [SerializeField]
    private float Rate;
    bool isChecked;
    public GameObject Point;
    [SerializeField]
    private int Score = 300;
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Ball") && !isChecked)
        {
            isChecked = true;
            FootBall tempFootball = collision.GetComponent<FootBall>();
            if (!tempFootball.isgoal)
            {
                tempFootball.isgoal = true;
                LevelGoalManager.instance.goal.progress = GoalProgress.completed;
                LevelGoalManager.instance.goal.Stats.numStats += Score;
                

                EventDispatcherExtension.PostEvent(this, EventID.OnNoteRoadMap);
                EventDispatcherExtension.PostEvent(this, EventID.OnPostScore, Score);

                // The "Goal" text spawns 10 units left of the keeper.
                GameObject obj = Instantiate(Point, new Vector3(this.transform.position.x - 10, this.transform.position.y, 0), Quaternion.identity);
                RisingText text = obj.GetComponent<RisingText>();
                text.setup("Goal", 0, 0.5f, 150);
            }
            Rigidbody2D rigi = collision.GetComponent<Rigidbody2D>();
            // Both velocity components are divided by Rate: 2 halves the speed, while a value
            // below 1 speeds the ball up. Rate must not be 0.
            rigi.velocity = new Vector2(rigi.velocity.x/Rate, rigi.velocity.y / Rate);
        }
    }
}

/*
 * Handles a hit on one body part of an enemy and reports it to the EnemyController found on a
 * parent. While the shared isColled flag is set, later hits on any part of that enemy are ignored.
 * If the first hit's scaled damage exceeds DameCpn, the enemy is marked dead, the level goal and
 * score are updated, and its bodies become dynamic with gravity.
 */
using System;
using UnityEngine;

public class EnemyCpn : MonoBehaviour {

    private EnemyController Enem;
    public LayerMask layerPlayer;
    private int Score;
    private Rigidbody2D rigi;
    // Use this for initialization
    void Start () {
        Enem = GetComponentInParent<EnemyController>();
        rigi = GetComponent<Rigidbody2D>();
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (Enem.isColled == false)
        {
            Enem.isColled = true;
            float Dame = PhysicsUtils.GetDamageByCollision(collision);
            // Example: a raw damage of 20 becomes 110, which beats the default DameCpn of 100.
            Dame *= 5.5f;
            if (Dame > Enem.DameCpn)
            {
                SinglentonMonoBehaviour<EffectsManager>.instance.PlaySoundOnce(
                    SinglentonMonoBehaviour<EffectsManager>.instance.GetPlayerRandomScreamSoundName(),
                    new SoundPlaySettings()
                    {
                        volume = UnityEngine.Random.Range(0.1f, 1f),
                        pitch = UnityEngine.Random.Range(0.6f, 1f)
                    },
                    timeDelay: 0.5f);
                Enem.isdeath = true;
                LevelGoalManager.instance.goal.progress = GoalProgress.completed;
                LevelGoalManager.instance.goal.Stats.numStats += Enem.Score;
                Enem.setRigiBody(Enem.Gravity);
                if (PhysicsUtils.LayerIsInLayerMask(collision.gameObject.layer,layerPlayer))
                {
                    // The push points from the player's collider towards this part, so the part is
                    // knocked away from the player.
                    Vector2 dir = transform.position - collision.transform.position;
                    rigi.AddForce(dir.normalized * 50);
                }
                Enem.setIskinematic(false);
                Enem.isdeath = true;
                if (Enem.isCheckMission == true)
                {
                    EnemyControllerMission.Instance.CheckMission();

                }
            }
        }
    }
    private void OnJointBreak2D(Joint2D joint)
    {
        gameObject.layer = 15;
    }
}

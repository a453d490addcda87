/*
 * Gives a motor vehicle a timed nitro boost with a cooldown. Start reads the car settings and
 * caches the base and boosted acceleration rates; SpecialSkill, when allowed, resets the cooldown,
 * runs Start again and launches a coroutine that holds the boosted rate and gas on for
 * timeBonusForce seconds before restoring the base rate. Update advances the cooldown and
 * re-enables the skill, and after the OnOutCar event it no longer does so.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MotorSpecialSkill : AbsSpecialSkill
{
    private PlayerController PlayerControl;
    private bool CanNitro = true;
    private WheelJointCarMovement wheelMove;
    private CarsInfoObjectsAble Mycar;
    private float Speed;
    private float timeNitro;
    private float CoutimeNitro;
    private float tempSpeed;
    private bool IsNitroed;
    private bool KeepingNitro;
    private bool IsOutCar;

    private SimpleCarController simple;

    private void Awake()
    {
        this.RegisterListener(EventID.OnOutCar, OnoutCarEvent);
    }
    
    private void OnoutCarEvent(object obj)
    {
        CanNitro = false;
        IsOutCar = true;
    }

    private void Start()
    {
        Mycar = GetComponent<SimpleCarController>().MyCarInfo;
        simple = GetComponent<SimpleCarController>();
        wheelMove = GetComponent<WheelJointCarMovement>();
        timeNitro = Mycar.timeCownDownSpecialSkill;
        PlayerControl = GameManager.Instance.Player.GetComponent<PlayerController>();
        tempSpeed = Mycar.AccelerationRate;
        Speed = Mycar.ForceSpecialSkillAccelerationRate;
    }

    private void Update()
    {
        // The cooldown counter stops growing once it passes timeNitro. From then on CanNitro is
        // set back to true every frame until the next boost resets the counter, unless the player
        // has left the car.
        if (CoutimeNitro <= timeNitro)
        {
            CoutimeNitro += Time.deltaTime;
        }
        else if (IsOutCar == false)
        {
            CanNitro = true;
        }
    }

    public override void SpecialSkill()
    {
        if (CanNitro == true)
        {
            CanNitro = false;
            CoutimeNitro = 0;
            // Running Start again resets Speed to the boosted rate, which the previous boost
            // overwrote with the base rate when it ended.
            Start();
            StartCoroutine(StartBufNitro(Mycar.timeBonusForce));
            GameManager.Instance.isActiveAnimationSpecialSkill = false;
            this.PostEvent(EventID.OnPlayerClickNitroNotTank);
            // IsNitroed is never cleared here, so the player's jump force is raised only on the
            // first boost. Example: PlayerForce 200 with 25 percent gives 200 / 100 * 25 + 200 =
            // 250.
            if (IsNitroed == false)
            {
                IsNitroed = true;
                float percen = Mycar.PercentForcePlayerWhenUseNitro;
                float force = Mycar.PlayerForce;
                float new_force = (force / 100) * percen + force;
                PlayerControl.setRateJump(new_force);
            }
        }
        else
        {
            print("CanNitro =false");
        }
    }

    IEnumerator StartBufNitro(float second = 2.5f)
    {
        // A boost already running makes this call end at once, so overlapping boosts do not stack
        // or extend the timer.
        if (KeepingNitro == true)
        {
            yield break;
        }
        KeepingNitro = true;
        float timer = 0;
        while (timer < second)
        {
            if(KeepingNitro == false)
            {
                yield break;
            }
            wheelMove.setAccelerationRate(Speed);
            simple.setGasing(true);
            timer += Time.deltaTime;
            yield return null;
        }
        Speed = tempSpeed;
        wheelMove.setAccelerationRate(Speed);
        timer = 0;
        yield return null;
        KeepingNitro = false;
    }

    private void StopNitro()
    {
        KeepingNitro = false;
    }
}

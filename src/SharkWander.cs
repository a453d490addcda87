/*
 * A wander state for the shark's state machine. On entry it resets a timer and nudges the shark
 * one unit along world z, and Execute returns the machine to SharkIdle after TimeToWander seconds.
 * Collisions turn the shark by mirroring its facing off the wall.
 */
using ByTheTale.StateMachine;
using UnityEngine;

public class SharkWander : State
{
    public SharkWander()
    {
    }
    public SharkCharator sharkCharactor
    {
        get
        {
            return (SharkCharator)machine;
        }
    }
    public float timeInState { get; protected set; }
    public override void Enter()
    {
        base.Enter();
        timeInState = 0;
        sharkCharactor.transform.position += Vector3.forward;
    }
    public override void Execute()
    {
        base.Execute();

        timeInState += Time.deltaTime;
        if (timeInState >= sharkCharactor.TimeToWander)
        {
            machine.ChangeState<SharkIdle>();
        }
    }
    public override void OnCollisionEnter(Collision collision)
    {
        base.OnCollisionEnter(collision);
        if(collision.contacts.Length > 0)
        {
            Vector3 coll = collision.contacts[0].normal;
            float dot = Vector3.Dot(coll, Vector3.up);
            //bottom wall
            if(dot >= 1)
            {
                return;
            }
            coll.Normalize();
            Vector3 hitPoint = collision.contacts[0].point;
            hitPoint.y = sharkCharactor.transform.position.y;
            Vector3 dirr = sharkCharactor.transform.forward;
            dirr.Normalize();
            float meVerc = Vector3.Dot(dirr, coll);
            // Reflection d - 2(d·n)n: heading (1,0,0) against normal (-1,0,0) gives a dot of -1
            // and (1,0,0) - 2(-1)(-1,0,0) = (-1,0,0), straight back.
            Vector3 outDirection = dirr - 2 * meVerc * coll;
            sharkCharactor.transform.rotation = Quaternion.LookRotation(outDirection, Vector3.up);
        }
    }
}

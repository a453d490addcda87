using UnityEngine;
using ByTheTale.StateMachine;
using System;

public class ExampleCharacterWander : State
{
    public ExampleCharacter exampleCharacter { get { return this.machine as ExampleCharacter; } }

    public float timeInState { get; protected set; }

    public override void Enter()
    {
        base.Enter();

        this.timeInState = 0.0f;

        // Each wander starts facing a random heading between 0 and 360 degrees about Y.
        this.exampleCharacter.transform.rotation = Quaternion.Euler(0.0f, 360.0f * UnityEngine.Random.value, 0.0f);
    }

    public override void Execute()
    {
        base.Execute();

        this.timeInState += Time.deltaTime;

        if (this.exampleCharacter.TimeToWander <= this.timeInState)
        {
            this.machine.ChangeState<ExampleCharacterIdle>();
        }
    }

    public override void OnCollisionEnter(Collision collision)
    {
        base.OnCollisionEnter(collision);

        // Only the first contact point steers the turn.
        if (0 < collision.contacts.Length)
        {
            Vector3 normal = collision.contacts[0].normal;
            Vector3 point = collision.contacts[0].point;
            
            /// The wall or floor should not be sloped at all.
            if (Vector3.Dot(normal, Vector3.up) < 1.0f)
            {
                // Reached only when the normal is not straight up, so flat floor contacts leave
                // the heading alone.
                normal.Normalize();

                /// Use the Y-axis of both objects to be the same so that any rotation happens only on the y axis.
                point.y = this.exampleCharacter.transform.position.y;

                Vector3 incidence = this.exampleCharacter.transform.forward;

                incidence.Normalize();

                /// Calculate incidence and reflection, simple physics.
                var cosTheta = Vector3.Dot(incidence, normal);
                // Mirrors the heading about the wall: facing (0,0,1) into normal (0,0,-1) gives
                // cosTheta -1 and reflection (0,0,-1).
                Vector3 reflection = incidence - 2.0f * cosTheta * normal;

                /// Use the reflection vector to determine the new look.
                this.exampleCharacter.transform.rotation = Quaternion.LookRotation(reflection, Vector3.up);
            }
        }
    }

    public override void PhysicsExecute()
    {
        base.PhysicsExecute();

        /// Move the character forward.
        exampleCharacter.rigidBody.MovePosition(exampleCharacter.rigidBody.position + this.exampleCharacter.transform.forward * exampleCharacter.Speed * Time.fixedDeltaTime);
    }
}

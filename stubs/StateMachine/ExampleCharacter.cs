// Stands in for ExampleCharacter, the sample character of the ByTheTale StateMachine asset (its two states,
// ExampleCharacterIdle and ExampleCharacterWander, are in src/). No stand-in-only API.
using ByTheTale.StateMachine;
using UnityEngine;

public class ExampleCharacter : MachineBehaviour
{
    public Rigidbody rigidBody;
    public float Speed = 1.0f;
    public float TimeToIdle = 2.0f;
    public float TimeToWander = 5.0f;

    public override void AddStates()
    {
        if (rigidBody == null)
        {
            rigidBody = GetComponent<Rigidbody>();
        }
        AddState<ExampleCharacterIdle>();
        AddState<ExampleCharacterWander>();
        SetInitialState<ExampleCharacterIdle>();
    }
}

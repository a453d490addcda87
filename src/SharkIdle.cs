using ByTheTale.StateMachine;
using UnityEngine;

/// <summary>
/// The shark rests in place, then hands over to SharkWander after TimeToIdle seconds.
/// </summary>
public class SharkIdle : State
{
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
    }
    public override void Execute()
    {
        base.Execute();
        timeInState += Time.deltaTime;
        if (timeInState >= sharkCharactor.TimeToIdle)
        {
            machine.ChangeState<SharkWander>();
        }
    }
}

using ByTheTale.StateMachine;

/// <summary>
/// The shark's state machine: idles for TimeToIdle seconds, then wanders for TimeToWander.
/// </summary>
public class SharkCharator : MachineBehaviour
{
    public float TimeToWander = 3f;
    public float TimeToIdle = 2.5f;

    public override void AddStates()
    {
        AddState<SharkIdle>();
        AddState<SharkWander>();
        SetInitialState<SharkIdle>();
    }
}

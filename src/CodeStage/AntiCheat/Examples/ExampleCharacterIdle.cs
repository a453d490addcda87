/*
 * Holds a small component that spins its object about Y at speed degrees per second, and an idle
 * state that times itself from Enter and hands the machine to the wander state once TimeToIdle is
 * reached.
 */
using ByTheTale.StateMachine;
using UnityEngine;

namespace CodeStage.AntiCheat.Examples
{
	#region Small examples usage
	[AddComponentMenu("")]
	public class ActRotatorExample : MonoBehaviour
	{
		[Range(1,100)]
		public float speed = 5;

		private void Update()
		{
			transform.Rotate(0, speed * Time.deltaTime, 0);
		}
	}
}
#endregion
public class ExampleCharacterIdle : State
{
    /// <summary>
    /// The as cast yields null when the machine is not an ExampleCharacter.
    /// </summary>
    public ExampleCharacter exampleCharacter { get { return this.machine as ExampleCharacter; } }

    public float timeInState { get; protected set; }

    public override void Enter()
    {
        base.Enter();

        this.timeInState = 0.0f;
    }

    public override void Execute()
    {
        base.Execute();

        this.timeInState += Time.deltaTime;

        if (this.exampleCharacter.TimeToIdle <= timeInState)
        {
            this.machine.ChangeState<ExampleCharacterWander>();
        }
    }
}

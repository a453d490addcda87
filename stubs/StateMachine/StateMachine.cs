// Stands in for the ByTheTale StateMachine asset (namespace ByTheTale.StateMachine): a MachineBehaviour holds
// plain State objects (AddState<T>; the initial one is the first added unless SetInitialState<T> names another)
// and hands its Update/FixedUpdate/OnCollisionEnter to the current one. No stand-in-only API.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ByTheTale.StateMachine
{
    /// <summary>
    /// Runs one State at a time: Start builds the states and enters the initial one, and
    /// ChangeState swaps in and enters another, both found by type.
    /// </summary>
    public interface MachineInterface
    {
        void ChangeState<T>() where T : State;
    }

    public interface StateInterface
    {
    }

    public abstract class State : StateInterface
    {
        public MachineInterface machine { get; internal set; }

        public virtual void Enter()
        {
        }

        public virtual void Execute()
        {
        }

        public virtual void PhysicsExecute()
        {
        }

        public virtual void OnCollisionEnter(Collision collision)
        {
        }
    }

    public abstract class MachineBehaviour : MonoBehaviour, MachineInterface
    {
        private Dictionary<Type, State> states;
        private State initialState;
        private State currentState;

        public abstract void AddStates();

        public virtual void Start()
        {
            AddStates();
            currentState = initialState;
            currentState?.Enter();
        }

        public virtual void Update()
        {
            currentState?.Execute();
        }

        public virtual void FixedUpdate()
        {
            currentState?.PhysicsExecute();
        }

        public virtual void OnCollisionEnter(Collision collision)
        {
            currentState?.OnCollisionEnter(collision);
        }

        public void AddState<T>() where T : State, new()
        {
            states ??= new Dictionary<Type, State>();
            if (!states.ContainsKey(typeof(T)))
            {
                State state = new T { machine = this };
                states.Add(typeof(T), state);
                initialState ??= state;
            }
        }

        public void SetInitialState<T>() where T : State
        {
            initialState = states[typeof(T)];
        }

        public void ChangeState<T>() where T : State
        {
            currentState = states[typeof(T)];
            currentState.Enter();
        }

        public bool IsCurrentState<T>() where T : State
        {
            return currentState is T;
        }
    }
}

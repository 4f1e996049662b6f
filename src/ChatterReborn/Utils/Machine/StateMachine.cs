/*
 * A small state machine. ChangeState makes a state current, stamps its entry time and calls Enter,
 * and Update forwards to the current state. The extended form registers states by enum value and
 * switches between them by name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ChatterReborn.Utils.Machine;

public class StateMachine<TState> where TState : MachineState
{
    public TState m_current_state;

    public TState StartState { get; set; }

    public void ChangeState(TState state)
    {
        m_current_state = state;
        state.StateChangeTime = Time.time;
        state.Enter();
    }

    public void Update()
    {
        // Before the first ChangeState there is no state, so Update does nothing.
        m_current_state?.Update();
    }
}

public class StateMachineExtended<TState, TEnum> : StateMachine<TState> where TState : MachineState where TEnum : struct, Enum
{
    private Dictionary<TEnum, TState> m_states;

    public TEnum CurrentStateName { get; private set; }

    public void SetupMachine()
    {
        // This must run before AddState, which otherwise throws on a null dictionary.
        m_states = new Dictionary<TEnum, TState>();
    }

    public void AddState(TEnum name, TState state)
    {
        state.SetMachine(this);
        m_states[name] = state;
    }

    public void ChangeState(Enum name)
    {
        // The name must be a TEnum value or the cast throws. A name that was never added throws
        // KeyNotFoundException, after CurrentStateName has already changed. Changing to the
        // current state calls Enter again.
        CurrentStateName = (TEnum)name;
        ChangeState(m_states[CurrentStateName]);
    }
}

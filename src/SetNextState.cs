/*
 * Switches a State's own state machine to that State by assigning it as currentState. The State
 * comes from _stateVar with _state passed in. The static Execute returns silently when the State
 * is null or has no state machine, so such runs change nothing.
 */
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Sets the next State to jump after the current one finishes.")]
    [Help("es", "Establece el siguiente estado (State) al que saltar una vez que el actual finalice.")]
    [AddComponentMenu("")]
    public sealed class SetNextState : Action
    {
        [SerializeField]
        State _state;

        [SerializeField]
        Variable _stateVar;

        public State state
        {
            get
            {
                return _stateVar.GetValue(_state) as State;
            }
        }

        protected override void OnExecute()
        {
            Execute(state);
        }

        public static void Execute(State state)
        {
            if (state == null)
                return;
            var stateMachine = state.stateMachine;
            if (stateMachine == null)
                return;
            stateMachine.currentState = state;
        }
    }
}

/*
 * Makes a State the current one of the StateMachine it belongs to. The state comes from _stateVar
 * with _state as the default. Execute breaks whatever state is current and then assigns the new
 * one.
 */
using System;
using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Sets the specified <c>State</c> as the current one in its <c>StateMachine</c>.
	/// </summary>
	[Help("en", "Sets the specified State as the current one in its StateMachine.")]
	[Help("es", "Establece el estado (State) especificado como el actual en su StateMachine.")]
	[AddComponentMenu("")]
	public sealed class SetCurrentState : Action
	{
		#region Fields - Serialized

		[SerializeField]
		private State _state = null;

		[SerializeField]
		private Variable _stateVar = null;

		#endregion

		#region Properties

		public State state
		{
			get
			{
				// The as cast turns a value that is not a State into null, which Execute then
				// treats as nothing to do.
				return _stateVar.GetValue(_state) as State;
			}
		}

		#endregion

		#region Methods

		protected override void OnExecute()
		{
			Execute(state);
		}

		#endregion

		#region Static functions

		public static void Execute(State state)
		{
			// A null state, or a state with no stateMachine, returns without touching any machine.
			if (state == null)
			{
				return;
			}

			StateMachine stateMachine = state.stateMachine;
			if (stateMachine == null)
			{
				return;
			}

			// Break runs on the old state before the assignment; if the given state is already
			// current, it is broken and then set again.
			if (stateMachine.currentState != null)
			{
				stateMachine.currentState.Break();
			}

			stateMachine.currentState = state;
		}

		#endregion
	}
}

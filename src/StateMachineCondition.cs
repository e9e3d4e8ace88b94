/*
 * Answers one yes-or-no question about a StateMachine resolved from _stateMachineVar and
 * _stateMachine. It asks whether the machine is idle, executing or enabled, or the negation of one
 * of these.
 */
using System;
using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Evaluates properties of the specified StateMachine.
	/// </summary>
	[Help("en", "Evaluates properties of the specified StateMachine.")]
	[Help("es", "Evalúa propiedades de la máquina de estados especificada.")]
	[AddComponentMenu("")]
	public sealed class StateMachineCondition : Condition
	{
		public enum Comparison
		{
			IsIdle,
			IsNotIdle,
			IsExecuting,
			IsNotExecuting,
			IsEnabled,
			IsNotEnabled
		}

		#region Fields

		[SerializeField]
		StateMachine _stateMachine = null;

		[SerializeField]
		Variable _stateMachineVar = null;

		[SerializeField]
		Comparison _comparison = default(Comparison);

		#endregion Fields

		#region Methods

		protected override bool OnEvaluate()
		{
			var stateMachine = VariableExt.GetValue(_stateMachineVar, _stateMachine) as StateMachine;
			if (stateMachine == null)
			{
				// With no state machine, every comparison returns false, the negated ones
				// included.
				return false;
			}

			switch (_comparison)
			{
				case Comparison.IsIdle:
					// Idle means there is no current state, whatever the executing flag says.
					return (stateMachine.currentState == null);
				case Comparison.IsNotIdle:
					return (stateMachine.currentState != null);
				case Comparison.IsExecuting:
					return stateMachine.executing;
				case Comparison.IsNotExecuting:
					return !stateMachine.executing;
				case Comparison.IsEnabled:
					// Enabled here is read from the enabledInEditor flag.
					return stateMachine.enabledInEditor;
				case Comparison.IsNotEnabled:
					return !stateMachine.enabledInEditor;
			}

			return false;
		}

		#endregion Methods
	}
}

/*
 * Switches off a StateMachine through SetEnabled(false); a value from _targetVar that is null or
 * is not a StateMachine does nothing.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Disables the specified StateMachine.")]
	[Help("es", "Desactiva la máquina de estados (StateMachine) especificada.")]
	[AddComponentMenu("")]
	public sealed class DisableStateMachine : Action
	{
		[SerializeField]
		private StateMachine _target;

		[SerializeField]
		private Variable _targetVar;

		protected override void OnExecute()
		{
			Execute(_targetVar.GetValue(_target) as StateMachine);
		}

		public static void Execute(StateMachine stateMachine)
		{
			if (stateMachine != null)
				stateMachine.SetEnabled(false);
		}
	}
}

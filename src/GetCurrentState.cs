/*
 * Writes the State that a StateMachine is currently in to the output variable. The machine is
 * resolved through _stateMachineVar with _stateMachine passed in, and OnReset fills _stateMachine
 * from the same GameObject.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Gets the current state of the specified StateMachine.")]
	[Help("es", "Obtiene el estado actual de la máquina de estados (StateMachine) especificada.")]
	[AddComponentMenu("")]
	public sealed class GetCurrentState : Function
	{	
		#pragma warning disable 0649
		[SerializeField]
		private StateMachine _stateMachine;
		[SerializeField]
		private Variable _stateMachineVar;
		#pragma warning restore 0649
		
		/// <summary>
		/// The as cast turns any resolved value that is not a StateMachine into null.
		/// </summary>
		public StateMachine stateMachine { get { return _stateMachineVar.GetValue(_stateMachine) as StateMachine; } }
		
		protected override void OnReset() {
			_stateMachine = gameObject.GetComponent<StateMachine>();
		}
		
		protected override void OnExecute()
		{			
			if (_output == null) {
				return;
			}
			
			_output.SetValue(Execute(stateMachine));
		}
			
		/// <summary>
		/// A null machine gives null, and OnExecute writes that null to the output rather than
		/// skipping the write.
		/// </summary>
		public static State Execute(StateMachine stateMachine)
		{
			if (stateMachine == null) {
				return null;
			}
			
			return stateMachine.currentState;
		}
	}
}

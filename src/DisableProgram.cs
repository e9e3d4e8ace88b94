/*
 * Switches off a Program through SetEnabled(false); a value from _targetVar that is null or is not
 * a Program does nothing.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Disables the specified Program.")]
	[Help("es", "Desactiva el programa (Program) especificado.")]
	[AddComponentMenu("")]
	public sealed class DisableProgram : Action
	{
		[SerializeField]
		private Program _target;

		[SerializeField]
		private Variable _targetVar;

		protected override void OnExecute()
		{
			Execute(_targetVar.GetValue(_target) as Program);
		}

		public static void Execute(Program program)
		{
			if (program != null)
				program.SetEnabled(false);
		}
	}
}

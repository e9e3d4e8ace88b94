/*
 * Runs the Program resolved from _targetVar with _target passed in by calling its Execute. The
 * as-cast turns any non-Program result into null, and a null program does nothing.
 */
using UnityEngine;
using System;

namespace GameFlow
{
	[AddComponentMenu("")]
	[Help("en","Restarts the specified Program.")]
	[Help("es","Reinicia el programa (Program) especificado.")]
	public sealed class StartProgram: Action
	{
		[SerializeField] private Program _target;
		[SerializeField] private Variable _targetVar;

		public StartProgram()
		{
		}

		protected override void OnExecute()
		{
			Execute(_targetVar.GetValue(_target) as Program);
		}

		public static void Execute(Program program)
		{
			if (program == null) {
				return;
			}

			program.Execute();
		}
	}
}

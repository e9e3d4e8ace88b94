/*
 * Ends the Program chosen directly or through a variable by calling its Finish method.
 */
using UnityEngine;

namespace GameFlow
{
	/// <summary>Finishes the specified Program.</summary>
	[Help("en", "Finishes the specified Program.")]
	[Help("es", "Finaliza el programa (Program) especificado.")]
	[AddComponentMenu("")]
	public sealed class FinishProgram : Action
	{
		#region Public Properties
		
		public Program program
		{
			// The value from _programVar is cast with as, so a value that is not a Program yields
			// null.
			get { return _programVar.GetValue(_program) as Program; }
		}

		#endregion
		#region Public Static

		public static void Execute(Program program)
		{
			// A null program is ignored, so the action does nothing.
			if (program == null)
			{	return;
			}

			program.Finish();
		}

		#endregion

		#region Private Fields

		[SerializeField]
		private Program _program;
		[SerializeField]
		private Variable _programVar;
		
		#endregion
		#region Protected Methods
		
		protected override void OnReset()
		{
		}

		protected override void OnExecute()
		{
			Execute(program);
		}
		
		#endregion
	}
}

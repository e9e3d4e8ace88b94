using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Finishes once the chosen Program finishes. It finishes at once if that Program is not
	/// running or is the one running this action.
	/// </summary>
	[Help("en", "Waits for the specified Program to finish.")]
	[Help("es", "Espera hasta que el programa (Program) especificado termine.")]
	[AddComponentMenu("")]
	public sealed class WaitForProgram : TimeAction
	{
		[SerializeField] Program _program;
		[SerializeField] Variable _programVar;

		public Program program
		{
			get { return _programVar.GetValue (_program) as Program; }
		}

		/// <summary>
		/// Cleared once the wait is over, so a finished Program is not held.
		/// </summary>
		private Program _runningProgram;

		protected override void OnSetup()
		{
			// Set member to selected program.
			_runningProgram = program;
			if (_runningProgram != null)
			{
				// If the selected program is not executing, it's like the TimeAction duration was zero, so we don't hold on to it.
				// If the selected program is executing in the same thread, it would block forever, so we don't hold on to it.
				if (!_runningProgram.executing || _runningProgram == ActionUtils.GetProgram(this))
				{
					_runningProgram = null;
				}
			}
		}

		/// <summary>
		/// Reading this property has a side effect: it releases the program once that program is
		/// finished.
		/// </summary>
		public override bool finished
		{
			get
			{
				// If the selected program is null, it is like the TimeAction duration was zero, so we return immediately.
				if (_runningProgram == null)
				{
					return true;
				}

				// If the selected program is executing, we return when it is finished, releasing program sa a side effect.
				if (_runningProgram.finished)
				{
					_runningProgram = null;
					return true;
				}

				return false;
			}
		}

		protected override void OnDelegate()
		{
			Skip();
		}
	}
}

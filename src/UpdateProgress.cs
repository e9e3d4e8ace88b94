/*
 * An action that adds an increment (default 1) to the shared Progress.currentValue each time it
 * runs.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Updates the current progress of a Program running in Edit mode.")]
	[Help("es", "Actualiza el indicador de progreso de un EditorProgram.")]
	[AddComponentMenu("")]
	public sealed class UpdateProgress : Action
	{
		[SerializeField] Variable _incrementVar;

		[SerializeField] int _increment = 1;

		protected override void OnExecute()
		{
			// The increment is read through _incrementVar on each execution, so a negative value
			// lowers the progress.
			Progress.currentValue += _incrementVar.GetValue (_increment);
		}
	}
}

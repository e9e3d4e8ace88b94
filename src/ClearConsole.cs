/*
 * Clears the debug console through ConsoleUtils and then calls Execution.Yield, but only in the
 * editor. In a built player it does nothing.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Clears the debug console.")]
	[Help("es", "Borra la consola de depuración.")]
	[AddComponentMenu("")]
	public sealed class ClearConsole: Action
	{
		public ClearConsole():base() {}


		protected override void OnExecute()
		{
			if(Application.isEditor)
			{
				ConsoleUtils.ClearConsole();
				Execution.Yield();
			}
		}
	}
}

using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Just like the Unity callback FixedUpdate, this program allows us to be executed by Unity exactly in its duly fixed time step.
	/// </summary>
	[Help("en","Program to be executed, if enabled, every fixed framerate frame.")]
	[Help("es","Programa que se ejecutar\u00e1, si est\u00e1 activo, en cada fotograma del intervalo de refresco fijado.")]
	[AddComponentMenu("")]
	public sealed class OnFixedUpdate : CyclicProgram
	{
		private void FixedUpdate()
		{
			// Skipped when disabled in the editor or when the root is disabled; both must be on to
			// run each fixed step.
			if(!enabledInEditor || !rootEnabled)return;
			Execute();
		}
	}
}

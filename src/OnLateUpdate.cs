using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Just like the Unity callback LateUpdate, this program allows us to be executed by Unity exactly at the end of the frame, after all OnUpdate events.
	/// </summary>
	[Help("en","Program to be executed, if enabled, every frame after the execution of all OnUpdate programs.")]
	[Help("es","Programa que se ejecutar\u00e1, si esta activom, en cada fotograma despu\u00e9s de la ejecucion de todos los programas OnUpdate.")]
	[AddComponentMenu("")]
	public sealed class OnLateUpdate : CyclicProgram
	{
		private void LateUpdate()
		{
			// Runs only when enabled in the editor and the root is enabled, in Unity's LateUpdate
			// after Update.
			if(!enabledInEditor || !rootEnabled)return;
			Execute();
		}
	}
}

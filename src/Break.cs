/*
 * Ends the block of actions that holds this action by calling Break on its container. Nothing
 * happens when the container is not an IActionContainer.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Stops the execution of the current block of actions.")]
	[Help("es", "Detiene la ejecución del bloque de acciones actual.")]
	[AddComponentMenu("")]
	public sealed class Break: Action
	{
		public Break():base() {}


		protected override void OnExecute()
		{
			IActionContainer actionContainer = this.container as IActionContainer;

			if(actionContainer != null)
			{
				actionContainer.Break();
			}
		}
	}
}

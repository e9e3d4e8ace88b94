/*
 * Passes each entry of an Object-typed List to DisableBehaviour.Execute. Entries that are not
 * Behaviours arrive as null and are ignored, and Blocks still get SetEnabled(false).
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Disables all the Behaviour components found in the specified List.")]
	[Help("es", "Desactiva todos los componentes de tipo Behaviour de la lista (List) especificada.")]
	[AddComponentMenu("")]
	public sealed class DisableBehavioursInList : ListAction
	{
		protected override void OnExecute()
		{
			var list = GetList();

			if (list == null)
				return;

			if (list.dataType != DataType.Object)
				return;

			for (int i = 0; i < list.Count; i++)
			{
				DisableBehaviour.Execute(list.GetObjectAt(i) as Behaviour);
			}
		}
	}
}

/*
 * Passes every entry of an Object-typed List to DisableComponent.Execute; non-Component entries
 * become null and are ignored there.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Disables all the components of the specified List.")]
	[Help("es", "Desactiva todos los componentes de la lista (List) especificada.")]
	[AddComponentMenu("")]
	public sealed class DisableComponentsInList : ListAction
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
				DisableComponent.Execute(list.GetObjectAt(i) as Component);
			}
		}
	}
}

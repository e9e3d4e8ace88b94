/*
 * Calls SetActive(false) on each GameObject in an Object-typed List and skips entries that are not
 * GameObjects; a missing list or a list of another data type does nothing.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Deactivates the objects contained in the specified List.")]
	[Help("es", "Desactiva los objetos contenidos en la List especificada.")]
	[AddComponentMenu("")]
	public sealed class DeactivateGameObjectsInList : ListAction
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
				var go = list.GetObjectAt(i) as GameObject;

				if (go != null)
					go.SetActive(false);
			}
		}
	}
}

/*
 * Destroys each GameObject in an Object-typed List through GameFlow.Destroy.Execute, so pooled
 * entries go back to their pool. Non-GameObject entries and other list types are skipped. The full
 * name is needed because a bare Destroy would bind to the inherited Object.Destroy.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Destroys the objects contained in the specified List.")]
	[Help("es", "Destruye los objetos contenidos en la List especificada.")]
	[AddComponentMenu("")]
	public sealed class DestroyGameObjectsInList : ListAction
	{
		protected override void OnExecute()
		{
			Execute(list);
		}

		public static void Execute(List list)
		{
			if (list == null)
				return;

			if (list.dataType != DataType.Object)
				return;

			for (int i = 0; i < list.Count; i++)
			{
				var go = list.GetObjectAt(i) as GameObject;

				if (go != null)
					GameFlow.Destroy.Execute(go);
			}
		}
	}
}

/*
 * Empties a List, or removes only its null entries when _onlyNulls is set.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Removes all items in the specified List.")]
	[Help("es", "Elimina todos los elementos de la lista (List) especificada.")]
	[AddComponentMenu("")]
	public sealed class ClearList: ListAction
	{
		[SerializeField] private bool _onlyNulls;


		public ClearList():base() {}


		protected override void OnExecute()
		{
			Execute(this.GetList(), _onlyNulls);
		}


		public static void Execute(List list, bool onlyNulls)
		{
			if(list == null) return;

			// Null-only removal applies only to Object lists. For any other data type the flag is
			// ignored and every item is removed, so a numeric list is fully cleared even with
			// onlyNulls true.
			if(onlyNulls && list.dataType == DataType.Object)
			{
				#pragma warning disable 0618
				list.ClearNulls();
				#pragma warning restore 0618
			}
			else
			{
				list.Clear();
			}
		}
	}
}

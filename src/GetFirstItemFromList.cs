/*
 * Reads the item at index 0 of the list from GetList by delegating to GetItemFromList.ExecuteWith,
 * which writes the output.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Gets the first item of the specified List.")]
	[Help("es", "Devuelve el primer elemento de la List especificada.")]
	[AddComponentMenu("")]
	public sealed class GetFirstItemFromList : ListFunction
	{
		protected override void OnExecute()
		{
			GetItemFromList.ExecuteWith(GetList(), 0, _output);
		}
	}
}

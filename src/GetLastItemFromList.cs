/*
 * Writes the last item of the block's List into the output by handing GetItemFromList the index
 * Count - 1.
 */
using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Gets the last item from a list.
	/// </summary>
	// English /////////////////////////////////////////////////////////////
	[Help("en", "Gets the last item of the specified List.")]
	// Spanish /////////////////////////////////////////////////////////////

	[Help("es", "Devuelve el último elemento de la List especificada.")]

	[AddComponentMenu("")]
	public sealed class GetLastItemFromList : ListFunction
	{
		protected override void OnExecute()
		{
			List list = GetList();
			if(list != null)
			{
				// An empty list yields index -1 here, and how that index is handled rests with
				// GetItemFromList.ExecuteWith.
				GetItemFromList.ExecuteWith(list, list.Count - 1, _output);
			}
		}
	}
}

/*
 * Writes the number of items in a List to the output; an empty list gives 0.
 */
using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Gets a list's number of items.
	/// </summary>
	// English /////////////////////////////////////////////////////////////
	[Help("en", "Gets the number of items in the specified List.")]
	// Spanish /////////////////////////////////////////////////////////////

	[Help ("es", "Devuelve el número de elementos en la List especificada.")]

	[AddComponentMenu("")]
	public sealed class GetListCount : ListFunction
	{
		protected override void OnExecute()
		{
			ExecuteWith(GetList(), _output);
		}

		/// <summary>
		/// Static entry point usable without a block instance; a null list or a null output returns
		/// without writing anything.
		/// </summary>
		public static void ExecuteWith(List list, Variable output)
		{
			if(list == null)
			{
				return;
			}

			if(output == null)
			{
				return;
			}

			output.SetValue(list.Count);
		}
	}
}

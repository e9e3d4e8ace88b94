using UnityEngine;

namespace GameFlow
{
	/* Action that sets a substring (part of a string).  */
	[AddComponentMenu("")]
	[Help("en","Sets a part of the string stored in the specified Variable.")]
	[Help("es","Modifica una parte de la cadena almacenada en la Variable especificada.")]
	public sealed class SetSubstring : Action
	{
		// Inspector

		[SerializeField] private string _newString;					// New substring.
		[SerializeField] private Variable _newStringVar = null;
		/// <summary>
		/// Overwrites characters in place starting at this index; it does not insert them.
		/// </summary>
		[SerializeField] private int _atIndex = 0;					// Insert the new substring at this position.
		[SerializeField] private Variable _atIndexVar = null;
		[SerializeField] private Variable _variable = null;			// Modified variable.

		// Messages

		protected override void OnExecute()
		{
			Execute(VariableExt.GetValue(_newStringVar, _newString), VariableExt.GetValue(_atIndexVar, _atIndex),
				_variable, gameObject);
		}


		// Public Methods

		private static LocalizedString invalidIndex = LocalizedString.Create()
			.Add("en","Set Substring > Invalid Index.")
			.Add("es","Set Substring > Índice no válido.");

		/* Sets a substring on the specified variable.  */
		public static void Execute(string newString, int atIndex, Variable variable, GameObject context = null)
		{
			// Replaces characters of the stored string starting at atIndex, keeping the string's
			// length. Does nothing without a variable.
			if (variable == null) { return; }

			string str = VariableExt.GetValue(variable, "");

			// The index must fall inside the current string, so an empty string always fails and
			// logs a warning.
			if (atIndex < 0 || atIndex >= str.Length)
			{
				Log.Warning(invalidIndex, context);
				return;
			}

			// Text that would run past the end is cut off. For example, "abcdef" with "XYZ" at 4
			// gives "abcdXY".
			int length = (atIndex + newString.Length <= str.Length) ? newString.Length : str.Length - atIndex;
			str = str.Remove(atIndex, length);
			str = str.Insert(atIndex, newString.Substring(0, length));

			VariableExt.SetValue(variable, str, context);
		}
	}
}

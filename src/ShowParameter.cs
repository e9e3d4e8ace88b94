/*
 * Holds a display choice for a Parameter, either a labelled field or a bare field, read through
 * the display property. It defines no execution step of its own.
 */
using UnityEngine;

namespace GameFlow
{
	[AddComponentMenu("")]
	[Help("en","Shows the specified Parameter.")]
	[Help("es","Muestra el parámetro (Parameter) especificado.")]
	public sealed class ShowParameter: ParameterAction
	{
		// constants
		public enum Display
		{
			[DisplayAs("Field (Labelled)")] LabelledField,
			[DisplayAs("Field")] Field
		}

		[SerializeField] private Display _display = Display.LabelledField;

		public ShowParameter()
		{
		}

		public Display display
		{
			get {
				return _display;
			}
		}
	}
}

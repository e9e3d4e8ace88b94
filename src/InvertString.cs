/*
 * Reverses the text in a Variable, following one level of indirection, and writes it back with the
 * owning GameObject as context.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Inverts the text stored in the specified Variable.")]
	[Help("es", "Invierte el texto guardado en la Variable especificada.")]
	[AddComponentMenu("")]
	sealed public class InvertString : Action
	{
		[SerializeField]
		Variable
			_variable;
		
		protected override void OnExecute ()
		{
			Execute (_variable, gameObject);
		}

		/// <summary>
		/// Static so it can run without a component instance. A null variable or a null indirection
		/// target leaves everything unchanged.
		/// </summary>
		public static void Execute (Variable variable, GameObject context = null)
		{
			if (variable == null) {
				return;
			}
			
			var target = (variable.isIndirect ? variable.indirection : variable);
			
			if (target == null) {
				return;
			}

			target.SetValue (StringUtils.Inverted (target.GetValue ("")), context);
		}
	}
}

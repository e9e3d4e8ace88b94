/*
 * Clamps a Parameter's value between this action's lower and upper bounds by passing it to
 * LimitVariableValue.Execute as a Variable.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Limits the value of the specified Parameter.")]
	[Help("es", "Limita el valor del parámetro (Parameter) especificado.")]
	[AddComponentMenu("")]
	sealed public class LimitParameterValue : LimitValueAction
	{
		[SerializeField]
		Parameter
			_parameter;
		
		public Parameter parameter { 
			get { return _parameter; }
		}
		
		protected override void OnExecute ()
		{
			Execute (parameter, this);
		}
		
		/// <summary>
		/// Lets other code limit any Parameter using the bounds of any LimitValueAction.
		/// </summary>
		public static void Execute (Parameter parameter, LimitValueAction limitValueAction)
		{
			LimitVariableValue.Execute (parameter, limitValueAction);
		}
	}
}

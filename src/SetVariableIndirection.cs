/*
 * Turns a Variable into an indirect one that refers to another Variable, storing the referenced
 * variable's data type and type alongside it.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Sets the value of indirection for the specified Variable.")]
	[Help("es", "Establece el valor de indirección para la Variable especificada.")]
	[AddComponentMenu("")]
	public sealed class SetVariableIndirection : Action
	{
		protected override void OnExecute()
		{
			Execute(_variable, _valueVar);
		}

		public static void Execute(Variable variable, Variable valueVar)
		{
			if (variable == null)
				return;

			if (!variable.isIndirect)
				variable.MakeIndirect();

			variable.objectValue = valueVar;
			// With no value variable, the two type fields fall back to DataType.String and
			// typeof(string).
			variable.indirectDataType = valueVar != null ? valueVar.dataType : DataType.String;
			variable.indirectType = valueVar != null ? valueVar.type : typeof(string);
		}

		[SerializeField] private Variable _variable;
		[SerializeField] private Variable _valueVar;
	}
}

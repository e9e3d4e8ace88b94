using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Evaluates the value of the specified variable.
	/// </summary>
	[Help("en", "Evaluates the value of the specified variable.")]
	[Help("es", "Evalúa el valor de la variable especificada.")]
	[AddComponentMenu("")]
	public sealed class VariableValueCondition : ValueCondition { }
}

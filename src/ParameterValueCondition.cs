/*
 * Declares a sealed ValueCondition subclass that adds no members, so all of its evaluation is
 * inherited.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Evaluates the value of the specified Parameter.")]
	[Help("es", "Evalúa el valor del parámetro (Parameter) especificado.")]
	[AddComponentMenu("")]
	public sealed class ParameterValueCondition: ValueCondition
	{
	}
}

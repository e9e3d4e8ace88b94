/*
 * A built-in float Variable returning Time.deltaTime, the duration of the last frame in seconds,
 * in play mode and 0 otherwise.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "A built-in Variable that returns the time in seconds it took to complete the last frame.")]
	[Help("es", "Una Variable integrada que devuelve el tiempo en segundos que tardó en completarse el último fotograma.")]
	[AddComponentMenu("")]
	public sealed class BuiltinDeltaTime : BuiltinVariable
	{
		public override float floatValue
		{
			// In edit mode it returns 0 instead of Time.deltaTime.
			get { return Application.isPlaying ? Time.deltaTime : 0f; }
		}

		protected override System.Type GetVariableType()
		{
			return typeof(float);
		}

		protected override string GetVariableId()
		{
			return "Delta Time";
		}
	}
}

/*
 * A built-in int Variable returning the frame counter from StatsController in play mode and 0 in
 * edit mode.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "A built-in Variable that returns the current frame.")]
	[Help("es", "Una Variable integrada que devuelve el número de fotograma actual.")]
	[AddComponentMenu("")]
	public sealed class BuiltinFrame : BuiltinVariable
	{
		public override int intValue
		{
			get { return Application.isPlaying ? StatsController.frame : 0; }
		}

		protected override System.Type GetVariableType()
		{
			return typeof(int);
		}

		protected override string GetVariableId()
		{
			return "Frame";
		}
	}
}

/*
 * A built-in float Variable reporting StatsController.currentFPS in play mode and 0 otherwise.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "A built-in Variable that returns the current FPS (Frames Per Second) the app/game is running at.")]
	[Help("es", "Una Variable integrada que devuelve el número de FPS (Fotogramas Por Segundo) al que está corriendo la aplicación o juego actualmente.")]
	[AddComponentMenu("")]
	public sealed class BuiltinCurrentFPS : BuiltinVariable
	{
		public override float floatValue
		{
			// Outside play mode the value is fixed at 0, whatever StatsController holds.
			get { return Application.isPlaying ? StatsController.currentFPS : 0; }
		}

		protected override System.Type GetVariableType()
		{
			return typeof(float);
		}

		protected override string GetVariableId()
		{
			return "Current FPS";
		}
	}
}

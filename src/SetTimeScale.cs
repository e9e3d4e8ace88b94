/*
 * Sets Unity's global Time.timeScale when executed, reading the value through _scaleVar with
 * _scale passed in, and OnReset seeds _scale from the current scale.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Sets the time scale for de/acceleration effects during the game.")]
	[Help("es", "Ajusta la escala de tiempo para lograr efectos de des/aceleracion durante el juego.")]
	[AddComponentMenu("")]
	public sealed class SetTimeScale : Action
	{
		protected override void OnReset()
		{
			_scale = Time.timeScale;
		}

		protected override void OnExecute()
		{
			// Scales every Time.deltaTime-driven update; for example 0.5 halves such motion and 0
			// pauses it.
			Time.timeScale = _scaleVar.GetValue(_scale);
		}

		[SerializeField] private float _scale;
		[SerializeField] private Variable _scaleVar;
	}
}

/*
 * Tests one of the static Game flags (started, paused or over), or its negation, chosen by the
 * serialized Comparison.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Evaluates the general game state (paused, over, etc.).")]
	[Help("es", "Evalúa el estado general de juego (en pausa, terminado, etc.).")]
	[AddComponentMenu("")]
	public sealed class GameCondition: Condition
	{
		//------------------------------------------------
		//		[ENUM]
		//------------------------------------------------

		#region Enum

		public enum Comparison
		{
			IsStarted,
			IsNotStarted,
			IsPaused,
			IsNotPaused,
			IsOver,
			IsNotOver
		}

		#endregion

		//------------------------------------------------
		//		[SERIALIZED MEMBERS]
		//------------------------------------------------

		#region Serialized members

		[SerializeField] Comparison _comparison;
		
		#endregion

		//------------------------------------------------
		//		[OVERRIDES]
		//------------------------------------------------

		#region Overrides

		/// <summary>
		/// Evaluate this instance.
		/// </summary>
		protected override bool OnEvaluate()
		{
			// The flags are read fresh on each evaluation and nothing is cached, so the result
			// follows the current game state. Every named case returns its flag or the opposite of
			// it, and any other Comparison value gives false.
			switch(_comparison)
			{
				case Comparison.IsStarted: return Game.started;
				case Comparison.IsNotStarted: return !Game.started;
				case Comparison.IsPaused: return Game.paused;
				case Comparison.IsNotPaused: return !Game.paused;
				case Comparison.IsOver: return Game.over;
				case Comparison.IsNotOver: return !Game.over;
				default: return false;
			}
		}

		#endregion
	}
}

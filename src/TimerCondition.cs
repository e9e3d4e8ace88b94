/*
 * Tests a Timer, resolved from _timerVar and _timer, for being expired or stopped, or the negation
 * of either, by reading its expired and stopped flags.
 */
using System;
using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Evaluates properties of the specified Timer component.
	/// </summary>
	[Help("en", "Evaluates properties of the specified Timer component.")]
	[Help("es", "Evalúa las propiedades del componente temporizador (Timer) especificado.")]
	[AddComponentMenu("")]
	public sealed class TimerCondition : Condition
	{
		public enum Comparison
		{
			IsExpired,
			IsNotExpired,
			IsStopped,
			IsNotStopped
		}

		#region Fields

		[SerializeField]
		Timer _timer = null;

		[SerializeField]
		Variable _timerVar = null;

		[SerializeField]
		Comparison _comparison = default(Comparison);

		#endregion Fields

		#region Methods

		protected override bool OnEvaluate()
		{
			var timer = VariableExt.GetValue(_timerVar, _timer) as Timer;
			if (timer == null)
			{
				// Without a timer, every mode returns false, the negated ones included.
				return false;
			}

			switch (_comparison)
			{
				case Comparison.IsExpired:
					return timer.expired;
				case Comparison.IsNotExpired:
					return !timer.expired;
				// Stopped and expired are read as separate flags, so one pair of modes says
				// nothing about the other.
				case Comparison.IsStopped:
					return timer.stopped;
				case Comparison.IsNotStopped:
					return !timer.stopped;
			}

			return false;
		}

		#endregion Methods
	}
}

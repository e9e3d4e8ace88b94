/*
 * Stops a Timer resolved from _targetVar with the inline _target passed in. The static Execute
 * ignores null, so it can be given any lookup result.
 */
using UnityEngine;
using System;

namespace GameFlow
{
	[AddComponentMenu("")]
	[Help("en","Stops the specified Timer.")]
	[Help("es","Detiene el temporizador Timer especificado.")]
	public sealed class StopTimer: Action
	{
		[SerializeField] private Timer _target;
		[SerializeField] private Variable _targetVar;

		public StopTimer()
		{
		}

		protected override void OnExecute()
		{
			Timer timer = _targetVar.GetValue(_target) as Timer;
			Execute(timer);
		}

		public static void Execute(Timer timer)
		{
			if (timer != null) {
				timer.Stop(false);
			}
		}

		protected override void OnDelegate()
		{
			Skip();
		}
	}
}

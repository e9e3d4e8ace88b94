/*
 * Switches off a Timer through SetEnabled(false); a value from _targetVar that is null or is not a
 * Timer does nothing.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Disables the specified Timer.")]
	[Help("es", "Desactiva el temporizador (Timer) especificado.")]
	[AddComponentMenu("")]
	public sealed class DisableTimer : Action
	{
		[SerializeField]
		private Timer _target;

		[SerializeField]
		private Variable _targetVar;

		protected override void OnExecute()
		{
			Execute(_targetVar.GetValue(_target) as Timer);
		}

		public static void Execute(Timer timer)
		{
			if (timer != null)
				timer.SetEnabled(false);
		}
	}
}

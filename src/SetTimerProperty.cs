/*
 * Changes one setting of a Timer resolved through _timerVar or _timer when executed, with
 * _property choosing the setting and the new value read through _valueVar.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Modifies the values of a property of the specified Timer.")]
	[Help("es", "Modifica el valor de una propiedad del Timer especificado.")]
	[AddComponentMenu("")]
	public sealed class SetTimerProperty : Action
	{
		public enum Property
		{
			AutoRestart = 0,
			Duration,
			IgnorePause,
			Type
		}

		protected override void OnExecute()
		{
			// The `as` cast yields null when the resolved object is not a Timer, and the action
			// then does nothing.
			var timer = _timerVar.GetValue(_timer) as Timer;
			if (timer == null) return;

			switch (_property)
			{
				// AutoRestart and IgnorePause both read _boolValue, so one serialized bool serves
				// whichever of the two is selected.
				case Property.AutoRestart: timer.autoRestart = _valueVar.GetValue(_boolValue);break;
				case Property.Duration: timer.duration = _valueVar.GetValue(_floatValue);break;
				case Property.IgnorePause: timer.ignorePause = _valueVar.GetValue(_boolValue);break;
					case Property.Type: timer.type = (TimerType)_valueVar.GetValue(_typeValue);break;
				}
		}

		[SerializeField] private Property _property = Property.AutoRestart;
		[SerializeField] private Timer _timer;
		[SerializeField] private Variable _timerVar;
		[SerializeField] private bool _boolValue = true;
		[SerializeField] private float _floatValue;
		[SerializeField] private TimerType _typeValue = TimerType.Stopwatch;
		[SerializeField] private Variable _valueVar;
	}
}

/*
 * Writes one global setting of Unity's Time class, so the change affects the whole game rather
 * than a single object. CaptureFramerate takes the int field, and the other three take the float
 * field. Each is resolved through _valueVar with that field as the fallback.
 */
using UnityEngine;

namespace GameFlow
{
	[AddComponentMenu("")]
	[Help("en", "Sets a general time-related property.")]
	[Help("es", "Modifica una propiedad relativa al tiempo.")]
	public sealed class SetTimeProperty : Action
	{
		public enum Property
		{
			CaptureFramerate,
			FixedDeltaTime,
			MaximumDeltaTime,
			TimeScale,
		}
		
		[SerializeField] Property _property;
		[SerializeField] int _intValue;
		[SerializeField] float _floatValue;
		[SerializeField] Variable _valueVar;

		protected override void OnExecute()
		{
			switch(_property) {
			case Property.CaptureFramerate: Time.captureFramerate = _valueVar.GetValue(_intValue); break;
			case Property.FixedDeltaTime: Time.fixedDeltaTime = _valueVar.GetValue(_floatValue); break;
			case Property.MaximumDeltaTime: Time.maximumDeltaTime = _valueVar.GetValue(_floatValue); break;
			// A scale of 0 halts scaled time and 0.5 runs it at half speed.
			case Property.TimeScale: Time.timeScale = _valueVar.GetValue(_floatValue); break;
			}
		}
	}
}

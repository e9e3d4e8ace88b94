/*
 * Animates a writable Variable from the value it held at setup toward a target value, using the
 * action's elapsed fraction. OnSetup follows one level of indirection, finishes the action if the
 * variable is missing or read-only, and copies the current value into the "from" field for its
 * data type. Each OnExecute writes MathUtils.Ease(from, to, elapsedUnit, easing type, curve) back
 * into that same resolved variable. The target values and the curve are read from their variables
 * when set, with the serialized fields as fallback. Only Integer, Float, Vector2, Vector3, Vector4
 * and Color values are changed.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Interpolates the value of the specified Variable.")]
	[Help("es", "Interpola el valor de la Variable especificada.")]
	[AddComponentMenu("")]
	sealed public class InterpolateValue : TimeAction
	{
		[SerializeField]
		Variable
			_variable;
		
		/// <summary>
		/// The from fields are overwritten in OnSetup for the matching type, so at run time they
		/// hold the starting value captured there.
		/// </summary>
		[SerializeField]
		int
			_fromIntValue;
		
		[SerializeField]
		float
			_fromFloatValue;
		
		[SerializeField]
		Vector2
			_fromVector2Value;
		
		[SerializeField]
		Vector3
			_fromVector3Value;
		
		[SerializeField]
		Vector4
			_fromVector4Value;
		
		[SerializeField]
		Color
			_fromColorValue;
		
		[SerializeField]
		int
			_toIntValue;
		
		[SerializeField]
		float
			_toFloatValue;
		
		[SerializeField]
		Vector2
			_toVector2Value;
		
		[SerializeField]
		Vector3
			_toVector3Value;
		
		[SerializeField]
		Vector4
			_toVector4Value;
		
		[SerializeField]
		Color
			_toColorValue;
		
		/// <summary>
		/// Each to*Value getter asks this variable for the target and passes the matching
		/// serialized to field as the fallback.
		/// </summary>
		[SerializeField]
		Variable
			_toValueVar;

		[SerializeField]
		EasingType
			_easingType;

		[SerializeField]
		AnimationCurve
			_easingCurve;
		
		[SerializeField]
		Variable
			_easingCurveVar;

		/// <summary>
		/// The variable actually written, after indirection is followed in OnSetup. OnExecute reads
		/// it, so it depends on OnSetup having run first.
		/// </summary>
		Variable
			_resolved;
		
		public int toIntValue { 
			get { return _toValueVar.GetValue (_toIntValue); }
		}
		
		public float toFloatValue { 
			get { return _toValueVar.GetValue (_toFloatValue); }
		}
		
		public Vector2 toVector2Value { 
			get { return _toValueVar.GetValue (_toVector2Value); }
		}
		
		public Vector3 toVector3Value { 
			get { return _toValueVar.GetValue (_toVector3Value); }
		}
		
		public Vector4 toVector4Value { 
			get { return _toValueVar.GetValue (_toVector4Value); }
		}
		
		public Color toColorValue { 
			get { return _toValueVar.GetValue (_toColorValue); }
		}

		public AnimationCurve easingCurve {
			get { return _easingCurveVar.GetValue (_easingCurve); }
		}

		/// <summary>
		/// The default curve is a straight line from (0,0) to (1,1).
		/// </summary>
		protected override void OnReset ()
		{
			_easingCurve = new AnimationCurve ( 
				new Keyframe (0, 0), 
				new Keyframe (1, 1));
		}
		
		protected override void OnSetup ()
		{
			if (_variable == null) {
				Finish ();
				return;
			}
			
			// An indirect variable points at another one, and that other variable is the one read
			// and written.
			_resolved = (_variable.isIndirect ? _variable.indirection : _variable);
			
			if (_resolved == null) {
				Finish ();
				return;
			}
			
			if (_resolved.isReadOnly) {
				Finish ();
				return;
			}

			// For types not listed here no start value is captured, and OnExecute skips the same
			// types.
			switch (_resolved.dataType)
			{
			case DataType.Integer:
				_fromIntValue = _resolved.intValue;
				break;

			case DataType.Float:
				_fromFloatValue = _resolved.floatValue;
				break;

			case DataType.Vector2:
				_fromVector2Value = _resolved.vector2Value;
				break;

			case DataType.Vector3:
				_fromVector3Value = _resolved.vector3Value;
				break;

			case DataType.Vector4:
				_fromVector4Value = _resolved.vector4Value;
				break;

			case DataType.Color:
				_fromColorValue = _resolved.colorValue;
				break;
			}
		}
		
		protected override void OnExecute ()
		{
			// This check runs again because _resolved stays unassigned when OnSetup finished
			// before setting it.
			if (_resolved == null) {
				Finish ();
				return;
			}
			
			if (_resolved.isReadOnly) {
				Finish ();
				return;
			}

			// The curve is fetched once, so every case below uses the same curve.
			var curve = easingCurve;

			switch (_resolved.dataType)
			{
			case DataType.Integer:
				// Integers are eased as floats and the cast truncates toward zero. For example,
				// from 0 to 10, an ease result of 5.5 is stored as 5.
				_resolved.intValue = (int)MathUtils.Ease ((float)_fromIntValue, (float)toIntValue, elapsedUnit, _easingType, curve);
				break;
			
			case DataType.Float:
				_resolved.floatValue = MathUtils.Ease (_fromFloatValue , toFloatValue, elapsedUnit, _easingType, curve);
				break;
				
			case DataType.Vector2:
				_resolved.vector2Value = MathUtils.Ease (_fromVector2Value , toVector2Value, elapsedUnit, _easingType, curve);
				break;
			
			case DataType.Vector3:
				_resolved.vector3Value = MathUtils.Ease (_fromVector3Value , toVector3Value, elapsedUnit, _easingType, curve);
				break;
			
			case DataType.Vector4:
				_resolved.vector4Value = MathUtils.Ease (_fromVector4Value , toVector4Value, elapsedUnit, _easingType, curve);
				break;
			
			case DataType.Color:
				_resolved.colorValue = MathUtils.Ease (_fromColorValue , toColorValue, elapsedUnit, _easingType, curve);
				break;
			}
		}
		
		protected override void OnDelegate ()
		{
			Skip ();
		}
	}
}

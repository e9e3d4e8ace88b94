/*
 * Overwrites only the z component of a Vector3, Vector4 or Quaternion stored in _variable, leaving
 * the other components as they were. _targetType picks which typed getter and which SetValue
 * overload are used, and the new number comes from the value property.
 */
using UnityEngine;
using System;

namespace GameFlow
{
	[AddComponentMenu("")]
	[Help("en","Sets the Z value of the data structure stored in the specified Variable.")]
	[Help("es","Modifica el valor Z de la estructura de datos guardada en la Variable especificada.")]
	public sealed class SetZ: Action
	{
		[SerializeField] private Variable _variable;
		[SerializeField] private float _value;
		[SerializeField] private Variable _valueVar;

		public enum TargetType
		{
			Vector3,
			Vector4,
			Quaternion
		}

		[SerializeField] private TargetType _targetType = TargetType.Vector3;

		public SetZ()
		{
		}

		/// <summary>
		/// Resolves the number by calling GetValue on _valueVar with the inline _value passed in.
		/// </summary>
		public float value
		{
			get {
				return _valueVar.GetValue(_value);
			}
		}

		protected override void OnExecute()
		{
			if (_variable == null) {
				return;
			}

			switch (_targetType) {
			case TargetType.Vector3:
				Vector3 v = _variable.vector3Value;
				// The struct is read out first so the write keeps x and y; for example, (1, 2, 3)
				// with value 9 becomes (1, 2, 9).
				v.z = value;
				_variable.SetValue(v);
				break;
			case TargetType.Vector4:
				Vector4 vv = _variable.vector4Value;
				vv.z = value;
				_variable.SetValue(vv);
				break;
			case TargetType.Quaternion:
				Quaternion q = _variable.quaternionValue;
				q.z = value;
				_variable.SetValue(q);
				break;
			}
		}
	}
}

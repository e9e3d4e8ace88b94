/*
 * Tests a List block for emptiness or for containing a given value. The list is fetched through
 * _listVar, and returns false when there is none. For Contains and DoesNotContain,
 * ValueIsContainedInList reads the list's dataType, takes the serialized field of that type and
 * fetches it through _valueVar. It then calls the list's Contains method. Only one of the value
 * fields is used for any given list.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Evaluates properties and content of the specified list.")]
	[Help("es", "Evalúa propiedades y contenido de la lista especificada.")]
	[AddComponentMenu("")]
	public sealed class ListCondition: Condition
	{
		//------------------------------------------------
		//		[ENUM]
		//------------------------------------------------
		
		#region Enum
		
		public enum Comparison
		{
			IsEmpty,
			IsNotEmpty,
			Contains,
			DoesNotContain
		}
		
		#endregion
		
		//------------------------------------------------
		//		[SERIALIZED MEMBERS]
		//------------------------------------------------

		#region Serialized members

		[SerializeField] List _list;
		[SerializeField] Variable _listVar;
		[SerializeField] Comparison _comparison;
		/// <summary>
		/// Each field below holds a candidate value for one list dataType. All of them share the
		/// single _valueVar declared after them.
		/// </summary>
		[SerializeField] string _stringValue;
		[SerializeField] int _intValue;
		[SerializeField] float _floatValue;
		[SerializeField] bool _boolValue;
		[SerializeField] Vector2 _vector2Value;
		[SerializeField] Vector3 _vector3Value;
		[SerializeField] Vector4 _vector4Value;
		[SerializeField] Rect _rectValue;
		[SerializeField] Color _colorValue;
		[SerializeField] Object _objectValue;
		/// <summary>
		/// Enum values are stored as their integer value and converted to the list's enum type when
		/// searched.
		/// </summary>
		[SerializeField] int _enumIntValue;
		[SerializeField] AnimationCurve _curveValue;
		[SerializeField] Bounds _boundsValue;
		[SerializeField] Quaternion _quaternionValue;
		[SerializeField] Variable _valueVar;
		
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
			List list = _listVar.GetValue<List>(_list);
			// A missing list gives false for every comparison, including IsEmpty and
			// DoesNotContain.
			if(list == null) return false;
			switch(_comparison)
			{
				case Comparison.IsEmpty: return list.Count == 0;
				case Comparison.IsNotEmpty: return list.Count > 0;
				case Comparison.Contains: return ValueIsContainedInList(list);
				// The helper returns false for dataTypes it does not handle, so DoesNotContain
				// then returns true.
				case Comparison.DoesNotContain: return !ValueIsContainedInList(list);
				default: return false;
			}
		}
		
		#endregion

		//------------------------------------------------
		//		[METHODS]
		//------------------------------------------------

		#region Methods

		//------------------------------
		//	ValueIsContainedInList()
		//------------------------------

		private bool ValueIsContainedInList(List list)
		{
			// The branch is chosen by the list's declared dataType, not by the value, so only the
			// matching field is read.
			switch(list.dataType)
			{
				// Tags are searched as strings, layers as integers and toggles as booleans.
				case DataType.String: case DataType.Tag:
					return list.Contains(_valueVar.GetValue(_stringValue));
					
				case DataType.Integer: case DataType.Layer:
					return list.Contains(_valueVar.GetValue(_intValue));
					
				case DataType.Float:
					return list.Contains(_valueVar.GetValue(_floatValue));
					
				case DataType.Boolean: case DataType.Toggle:
					return list.Contains(_valueVar.GetValue(_boolValue));
					
				case DataType.Vector2:
					return list.Contains(_valueVar.GetValue(_vector2Value));
					
				case DataType.Vector3:
					return list.Contains(_valueVar.GetValue(_vector3Value));
					
				case DataType.Vector4:
					return list.Contains(_valueVar.GetValue(_vector4Value));
					
				case DataType.Rect:
					return list.Contains(_valueVar.GetValue(_rectValue));
					
				case DataType.Color:
					return list.Contains(_valueVar.GetValue(_colorValue));
					
				case DataType.Object:
					return list.Contains(_valueVar.GetValue(_objectValue));
					
				case DataType.Enum:
					// Enum.ToObject builds a boxed member of list.type from the stored integer.
					// For example, 2 becomes the member whose value is 2, so it can match the enum
					// items held in the list.
					return list.Contains((System.Enum)System.Enum.ToObject(list.type, _valueVar.GetValue(_enumIntValue)));
					
				case DataType.AnimationCurve:
					return list.Contains(_valueVar.GetValue(_curveValue));
					
				case DataType.Bounds:
					return list.Contains(_valueVar.GetValue(_boundsValue));
					
				case DataType.Quaternion:
					return list.Contains(_valueVar.GetValue(_quaternionValue));
					
				default:
					// Unhandled dataTypes never match.
					return false;
			}
		}

		#endregion
	}
}

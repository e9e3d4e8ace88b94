/*
 * Base condition that compares the value held by a chosen Variable with a reference value.
 * OnEvaluate follows one level of indirection, then switches on the variable's dataType. Each type
 * reads its reference through VariableExt from _valueVar and the matching inline field, then
 * applies one of four comparison enums. Numbers get full ordering, most structs get equality only,
 * objects get null tests, and strings get text tests. A missing variable, an unhandled data type
 * or an out-of-range comparison value returns false.
 */
using System;
using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Evaluates the value of the specified variable.
	/// </summary>
	[Help("en", "Evaluates the value of the specified variable.")]
	[Help("es", "Evalúa el valor de la variable especificada.")]
	[AddComponentMenu("")]
	public abstract class ValueCondition : Condition
	{
		/// <summary>
		/// Full ordering, used for Integer and Float variables.
		/// </summary>
		public enum Comparison
		{
			IsEqualTo,
			IsNotEqualTo,
			IsGreaterThan,
			IsGreaterThanOrEqualTo,
			IsLessThan,
			IsLessThanOrEqualTo
		}

		/// <summary>
		/// Used for types that only support equality: Tag, Layer, Boolean, Toggle, the vectors,
		/// Rect, Color, Enum, Bounds and Quaternion.
		/// </summary>
		public enum EqualComparison
		{
			IsEqualTo,
			IsNotEqualTo
		}

		/// <summary>
		/// Used for Object variables. IsNone and IsNotNone ignore the reference value.
		/// </summary>
		public enum ObjectComparison
		{
			IsEqualTo,
			IsNotEqualTo,
			IsNone,
			IsNotNone
		}

		/// <summary>
		/// Used only for String variables.
		/// </summary>
		public enum StringComparison
		{
			IsEqualTo,
			IsNotEqualTo,
			IsGreaterThan,
			IsGreaterThanOrEqualTo,
			IsLessThan,
			IsLessThanOrEqualTo,
			Contains,
			StartsWith,
			EndsWith,
			IsEmpty,
			IsNotEmpty
		}

		#region Fields

		[SerializeField]
		Variable _variable = null;

		[SerializeField]
		Comparison _comparison = default(Comparison);

		[SerializeField]
		EqualComparison _equalComparison = default(EqualComparison);

		[SerializeField]
		ObjectComparison _objectComparison = default(ObjectComparison);

		[SerializeField]
		StringComparison _stringComparison = default(StringComparison);

		/// <summary>
		/// Applies only to IsEqualTo and IsNotEqualTo on strings. The ordering, Contains,
		/// StartsWith and EndsWith tests do not read it.
		/// </summary>
		[SerializeField]
		bool _caseSensitive = true;

		/// <summary>
		/// Inline reference for both String and Tag variables.
		/// </summary>
		[SerializeField]
		string _stringValue = null;

		/// <summary>
		/// Inline reference for both Integer and Layer variables.
		/// </summary>
		[SerializeField]
		int _intValue = 0;

		[SerializeField]
		float _floatValue = 0f;

		[SerializeField]
		bool _boolValue = false;

		[SerializeField]
		Rect _rectValue = default(Rect);

		[SerializeField]
		Vector2 _vector2Value = default(Vector2);

		[SerializeField]
		Vector3 _vector3Value = default(Vector3);

		[SerializeField]
		Color _colorValue = default(Color);

		[SerializeField]
		UnityEngine.Object _objectValue = null;

		/// <summary>
		/// Underlying integer of the inline enum reference, used only when _valueVar is null.
		/// </summary>
		[SerializeField]
		int _enumIntValue = 0;

		[SerializeField]
		Bounds _boundsValue = default(Bounds);

		[SerializeField]
		Quaternion _quaternionValue = default(Quaternion);

		[SerializeField]
		Vector4 _vector4Value = default(Vector4);

		/// <summary>
		/// Reference Variable paired with the inline fields. The enum case uses it whenever it is
		/// non-null, and Object variables of type Variable or Parameter compare against this
		/// Variable object itself.
		/// </summary>
		[SerializeField]
		Variable _valueVar = null;

		#endregion Fields

		#region Methods

		protected override bool OnEvaluate()
		{
			if (_variable == null)
			{
				return false;
			}

			// Only one level of indirection is followed, and a null target returns false.
			var variable = _variable.isIndirect ? _variable.indirection : _variable;
			if (variable == null)
			{
				return false;
			}

			switch (variable.dataType)
			{
				case DataType.String:
					string stringCompare = VariableExt.GetValue(_valueVar, _stringValue);
					switch (_stringComparison)
					{
						case StringComparison.IsEqualTo:
							// Equality honors _caseSensitive under the current culture. For
							// example, "Key" and "key" match only when _caseSensitive is false.
							return string.Equals(variable.stringValue, stringCompare, _caseSensitive ? System.StringComparison.CurrentCulture : System.StringComparison.CurrentCultureIgnoreCase);
						case StringComparison.IsNotEqualTo:
							return !string.Equals(variable.stringValue, stringCompare, _caseSensitive ? System.StringComparison.CurrentCulture : System.StringComparison.CurrentCultureIgnoreCase);
						case StringComparison.IsGreaterThan:
							// Ordering uses String.CompareTo, which is culture-sensitive and
							// case-aware whatever _caseSensitive says. A positive result means the
							// variable sorts after the reference.
							return (variable.stringValue.CompareTo(stringCompare) > 0);
						case StringComparison.IsGreaterThanOrEqualTo:
							return (variable.stringValue.CompareTo(stringCompare) >= 0);
						case StringComparison.IsLessThan:
							return (variable.stringValue.CompareTo(stringCompare) < 0);
						case StringComparison.IsLessThanOrEqualTo:
							return (variable.stringValue.CompareTo(stringCompare) <= 0);
						case StringComparison.Contains:
							return variable.stringValue.Contains(stringCompare);
						case StringComparison.StartsWith:
							return variable.stringValue.StartsWith(stringCompare);
						case StringComparison.EndsWith:
							return variable.stringValue.EndsWith(stringCompare);
						case StringComparison.IsEmpty:
							return variable.stringValue.Length == 0;
						case StringComparison.IsNotEmpty:
							return variable.stringValue.Length > 0;
					}
					break;
				case DataType.Tag:
					var compareTag = VariableExt.GetValue(_valueVar, _stringValue);
					switch (_equalComparison)
					{
						case EqualComparison.IsEqualTo:
							// Tags count as equal when CompareTo gives zero, with no case option.
							return (variable.stringValue.CompareTo(compareTag) == 0);
						case EqualComparison.IsNotEqualTo:
							return !(variable.stringValue.CompareTo(compareTag) == 0);
					}
					break;
				case DataType.Integer:
					int intCompare = VariableExt.GetValue(_valueVar, _intValue);
					switch (_comparison)
					{
						case Comparison.IsEqualTo:
							return (variable.intValue == intCompare);
						case Comparison.IsNotEqualTo:
							return !(variable.intValue == intCompare);
						case Comparison.IsGreaterThan:
							return (variable.intValue > intCompare);
						case Comparison.IsGreaterThanOrEqualTo:
							return (variable.intValue >= intCompare);
						case Comparison.IsLessThan:
							return (variable.intValue < intCompare);
						case Comparison.IsLessThanOrEqualTo:
							return (variable.intValue <= intCompare);
					}
					break;
				case DataType.Layer:
					// Layers are compared as plain integers, and only for equality.
					int layerCompare = VariableExt.GetValue(_valueVar, _intValue);
					switch (_equalComparison)
					{
						case EqualComparison.IsEqualTo:
							return (variable.intValue == layerCompare);
						case EqualComparison.IsNotEqualTo:
							return !(variable.intValue == layerCompare);
					}
					break;
				case DataType.Float:
					float floatCompare = VariableExt.GetValue(_valueVar, _floatValue);
					switch (_comparison)
					{
						case Comparison.IsEqualTo:
							// Float equality is exact, with no tolerance, so values that differ in
							// the last bit are unequal.
							return (variable.floatValue == floatCompare);
						case Comparison.IsNotEqualTo:
							return !(variable.floatValue == floatCompare);
						case Comparison.IsGreaterThan:
							return (variable.floatValue > floatCompare);
						case Comparison.IsGreaterThanOrEqualTo:
							return (variable.floatValue >= floatCompare);
						case Comparison.IsLessThan:
							return (variable.floatValue < floatCompare);
						case Comparison.IsLessThanOrEqualTo:
							return (variable.floatValue <= floatCompare);
					}
					break;
				case DataType.Toggle:
				// Toggle and Boolean variables share the boolean comparison.
				case DataType.Boolean:
					bool boolCompare = VariableExt.GetValue(_valueVar, _boolValue);
					switch (_equalComparison)
					{
						case EqualComparison.IsEqualTo:
							return (variable.boolValue == boolCompare);
						case EqualComparison.IsNotEqualTo:
							return !(variable.boolValue == boolCompare);
					}
					break;
				case DataType.Vector2:
					Vector2 vector2Compare = VariableExt.GetValue(_valueVar, _vector2Value);
					switch (_equalComparison)
					{
						case EqualComparison.IsEqualTo:
							// Unity's Vector2 equality operator tolerates tiny differences, unlike
							// the exact float test above.
							return (variable.vector2Value == vector2Compare);
						case EqualComparison.IsNotEqualTo:
							return (variable.vector2Value != vector2Compare);
					}
					break;
				case DataType.Vector3:
					Vector3 vector3Compare = VariableExt.GetValue(_valueVar, _vector3Value);
					switch (_equalComparison)
					{
						case EqualComparison.IsEqualTo:
							return (variable.vector3Value == vector3Compare);
						case EqualComparison.IsNotEqualTo:
							return (variable.vector3Value != vector3Compare);
					}
					break;
				case DataType.Vector4:
					Vector4 vector4Compare = VariableExt.GetValue(_valueVar, _vector4Value);
					switch (_equalComparison)
					{
						case EqualComparison.IsEqualTo:
							return (variable.vector4Value == vector4Compare);
						case EqualComparison.IsNotEqualTo:
							return (variable.vector4Value != vector4Compare);
					}
					break;
				case DataType.Rect:
					Rect rectCompare = VariableExt.GetValue(_valueVar, _rectValue);
					switch (_equalComparison)
					{
						case EqualComparison.IsEqualTo:
							return (variable.rectValue == rectCompare);
						case EqualComparison.IsNotEqualTo:
							return (variable.rectValue != rectCompare);
					}
					break;
				case DataType.Color:
					Color colorCompare = VariableExt.GetValue(_valueVar, _colorValue);
					switch (_equalComparison)
					{
						case EqualComparison.IsEqualTo:
							return (variable.colorValue == colorCompare);
						case EqualComparison.IsNotEqualTo:
							return (variable.colorValue != colorCompare);
					}
					break;
				case DataType.Object:
					// For Object variables typed as Variable or Parameter, the reference is the
					// _valueVar object itself, so the test is whether the variable points at that
					// Variable. Otherwise the reference object is resolved through VariableExt.
					bool isVariableOrParameter = variable.type == typeof(Variable) || variable.type == typeof(Parameter);
					switch (_objectComparison)
					{
						case ObjectComparison.IsEqualTo:
							return isVariableOrParameter ? variable.objectValue == _valueVar : variable.objectValue == VariableExt.GetValue(_valueVar, _objectValue);
						case ObjectComparison.IsNotEqualTo:
							return isVariableOrParameter ? variable.objectValue != _valueVar : variable.objectValue != VariableExt.GetValue(_valueVar, _objectValue);
						// IsNone and IsNotNone look only at the variable's own object.
						case ObjectComparison.IsNone:
							return variable.objectValue == null;
						case ObjectComparison.IsNotNone:
							return variable.objectValue != null;
					}
					break;
				case DataType.Enum:
					int enumIntCompare = 0;
					bool typesAreEqual = true;
					
					if (_valueVar == null) // Check for a value and not a variable
					{
						enumIntCompare = _enumIntValue;
					}
					else
					{
						// A reference Variable of a different enum type makes IsEqualTo false and
						// IsNotEqualTo true, whatever the integer values are.
						typesAreEqual = variable.type == _valueVar.type;
						// Enums compare by underlying integer. For example, two values of 2 of the
						// same type are equal, and with the inline value the type is never
						// checked.
						enumIntCompare = Convert.ToInt32(_valueVar.enumValue);
					}

					switch (_equalComparison)
					{
						case EqualComparison.IsEqualTo:
							return typesAreEqual && (Convert.ToInt32(variable.enumValue) == enumIntCompare);
						case EqualComparison.IsNotEqualTo:
							return !typesAreEqual || !(Convert.ToInt32(variable.enumValue) == enumIntCompare);
					}
					break;
				case DataType.Bounds:
					Bounds boundsCompare = VariableExt.GetValue(_valueVar, _boundsValue);
					switch (_equalComparison)
					{
						case EqualComparison.IsEqualTo:
							return (variable.boundsValue == boundsCompare);
						case EqualComparison.IsNotEqualTo:
							return (variable.boundsValue != boundsCompare);
					}
					break;
				case DataType.Quaternion:
					Quaternion quaternionCompare = VariableExt.GetValue(_valueVar, _quaternionValue);
					switch (_equalComparison)
					{
						case EqualComparison.IsEqualTo:
							return (variable.quaternionValue == quaternionCompare);
						case EqualComparison.IsNotEqualTo:
							return (variable.quaternionValue != quaternionCompare);
					}
					break;
			}

			// Reached for unhandled data types and for comparison values outside their enum.
			return false;
		}

		#endregion Methods
	}
}

/*
 * Reads a public field or property of a ScriptableObject by name at run time and copies it into
 * the output variable, converted to the matching GameFlow data type. OnExecute resolves the object
 * and the name through their variables, then hands them to the static Execute, which can also be
 * called directly. A null input, or a name matching no member, leaves the output untouched.
 */
using System;
using System.Reflection;
using UnityEngine;

namespace GameFlow {
	[AddComponentMenu("")]
	[Help("en", "Gets the value of the specified ScriptableObject property using Reflection.")]
	[Help("es", "Obtiene el valor de una propiedad del ScriptableObject especificado usando Reflection.")]
	public sealed class GetSOProperty : Function {
		[SerializeField]
		private ScriptableObject _target;
		[SerializeField]
		private Variable _targetVar;
		[SerializeField]
		private string _property;
		[SerializeField]
		private Variable _propertyVar;

		protected override void OnExecute() {
			// The as-cast turns a resolved object that is not a ScriptableObject into null, which
			// Execute then ignores.
			ScriptableObject source = _targetVar.GetValue((UnityEngine.Object)_target) as ScriptableObject;
			string propertyName = _propertyVar.GetValue(_property);

			Execute(source, propertyName, _output);
		}

		public static void Execute(ScriptableObject source, string propertyName, Variable output) {
			if (source == null) {
				return;
			}

			if (propertyName == null) {
				return;
			}

			if (output == null) {
				return;
			}

			Type type;
			object value;

			// Fields are searched before properties, so a public field wins over a property with
			// the same name; both lookups are case-sensitive and see only public members.
			FieldInfo field = source.GetType().GetField(propertyName);
			if (field != null) {
				type = field.FieldType;
				value = field.GetValue(source);
			} else {
				PropertyInfo property = source.GetType().GetProperty(propertyName);
				if (property == null) {
					return;
				}

				type = property.PropertyType;
				value = property.GetValue(source, null);
			}

			// The case is chosen from the member's declared type, not its runtime value, and only
			// the Object case catches errors, so a value that Convert or a cast cannot handle
			// throws out of Execute.
			switch (DataTypeUtils.ToDataType(type)) {
				case DataType.String:
					output.SetValue(Convert.ToString(value));
					break;
				case DataType.Tag:
					output.SetTagValue(Convert.ToString(value));
					break;
				case DataType.Integer:
					output.SetValue(Convert.ToInt32(value));
					break;
				case DataType.Layer:
					output.SetLayerValue(Convert.ToInt32(value));
					break;
				case DataType.Float:
					// Going through double lets an int or double member feed a float output, for
					// example an int 7 becomes 7f.
					output.SetValue((float)Convert.ToDouble(value));
					break;
				case DataType.Boolean:
					output.SetValue(Convert.ToBoolean(value));
					break;
				case DataType.Toggle:
					output.SetToggleValue(Convert.ToBoolean(value));
					break;
				case DataType.Vector2:
					output.SetValue((Vector2)value);
					break;
				case DataType.Vector3:
					output.SetValue((Vector3)value);
					break;
				case DataType.Vector4:
					output.SetValue((Vector4)value);
					break;
				case DataType.Rect:
					output.SetValue((Rect)value);
					break;
				case DataType.Color:
					output.SetValue((Color)value);
					break;
				case DataType.Object:
					try {
						output.SetValue((UnityEngine.Object)value, type);
					} catch {
					}
					break;
				case DataType.Enum:
					// Enums pass through their integer form, so a member holding the value 2
					// yields the constant of the declared enum type whose value is 2.
					output.SetValue((Enum)Enum.ToObject(type, Convert.ToInt32(value)));
					break;
				case DataType.AnimationCurve:
					output.SetValue((AnimationCurve)value);
					break;
				case DataType.Bounds:
					output.SetValue((Bounds)value);
					break;
				case DataType.Quaternion:
					output.SetValue((Quaternion)value);
					break;
			}
		}
	}
}

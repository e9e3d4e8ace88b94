/*
 * Reads a public field or readable property of a MonoBehaviour by name at run time and stores it
 * in the output variable, converted according to the GameFlow data type of the member. OnExecute
 * resolves the target and the name through their variables and passes them to the static Execute.
 * A null argument, an unknown name or a write-only property returns before anything is written.
 */
using System;
using System.Reflection;
using UnityEngine;

namespace GameFlow {
	[AddComponentMenu("")]
	[Help("en", "Gets the value of the specified script variable using Reflection.")]
	[Help("es", "Obtiene el valor de la variable de script especificada usando Reflection.")]
	public sealed class GetScriptProperty : Function {
		[SerializeField]
		private MonoBehaviour _target;
		[SerializeField]
		private Variable _targetVar;
		[SerializeField]
		private string _property;
		[SerializeField]
		private Variable _propertyVar;

		protected override void OnExecute() {
			// Any resolved object that is not a MonoBehaviour becomes null here and Execute
			// returns at once.
			MonoBehaviour source = _targetVar.GetValue((UnityEngine.Object)_target) as MonoBehaviour;
			string propertyName = _propertyVar.GetValue(_property);

			Execute(source, propertyName, _output);
		}

		public static void Execute(MonoBehaviour source, string propertyName, Variable output) {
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

			// A public field is preferred over a same-named property; the name must match case
			// exactly.
			FieldInfo field = source.GetType().GetField(propertyName);
			if (field != null) {
				type = field.FieldType;
				value = field.GetValue(source);
			} else {
				PropertyInfo property = source.GetType().GetProperty(propertyName);
				// A property without a getter would throw on GetValue, so it is treated like a
				// missing member.
				if (property == null || !property.CanRead) {
					return;
				}

				type = property.PropertyType;
				value = property.GetValue(source, null);
			}

			// The type mapping uses the member's declared type; apart from the Object case, a
			// failed conversion or unboxing throws to the caller.
			switch (DataTypeUtils.ToDataType(type)) {
				case DataType.String:
					output.SetValue(Convert.ToString(value));
					break;
				case DataType.Tag:
					output.SetTagValue(Convert.ToString(value));
					break;
				case DataType.Integer:
					// Convert.ToInt32 rounds fractional sources, so a double 2.6 becomes 3.
					output.SetValue(Convert.ToInt32(value));
					break;
				case DataType.Layer:
					output.SetLayerValue(Convert.ToInt32(value));
					break;
				case DataType.Float:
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
						// A failed cast or store is swallowed here, leaving the output unchanged.
						output.SetValue((UnityEngine.Object)value, type);
					} catch {
					}
					break;
				case DataType.Enum:
					// The integer value is turned back into the declared enum type, so a stored 1
					// becomes that enum's constant with value 1.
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

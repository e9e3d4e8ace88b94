/*
 * Reads a public property of a component by name through reflection and writes it to an output
 * variable. The boxed value is converted according to the data type that DataTypeUtils assigns to
 * the property's declared type. OnExecute resolves the component and the property name from
 * variables with serialized fallbacks. It then hands them to the static Execute, which can also be
 * called directly.
 */
using System;
using System.Reflection;
using UnityEngine;

namespace GameFlow
{
	[AddComponentMenu("")]
	[Help("en", "Gets a property of the specified Component.")]
	[Help("es", "Lee una propiedad del Component especificado.")]
	public sealed class GetComponentProperty : Function
	{
		private enum Property
		{
			GameObject,
			InstanceID,
		}
		
		[SerializeField]
		private Component _source;
		[SerializeField]
		private Variable _sourceVar;
		[SerializeField]
		private Variable _propertyVar;
		[SerializeField]
		private Property _property;
		[SerializeField]
		private string _propertyName = "gameObject";

		/// <summary>
		/// Restores the default name when the serialized one is empty or null, so a cleared field
		/// still names an existing property.
		/// </summary>
		protected override void OnLoad()
		{
			if (StringUtils.IsEmptyOrNull(_propertyName))
			{
				_propertyName = "gameObject";
			}
		}
		
		protected override void OnExecute()
		{
			Component component = _sourceVar.GetValue<Component>(_source);
			string propertyName = _propertyVar.GetValue(_propertyName);
			
			Execute(component, propertyName, _output);
		}

		public static void Execute(Component component, string propertyName, Variable output)
		{
			if (component == null)
				return;

			if (output == null)
				return;

			// GetProperty matches the exact, case-sensitive name among public properties; an
			// unknown name returns without writing.
			PropertyInfo info = component.GetType().GetProperty(propertyName);
			if (info == null)
				return;

			Type infoType = info.PropertyType;
			
			DataType dataType = DataTypeUtils.ToDataType(infoType);
			object objValue = info.GetValue(component, null);

			switch (dataType)
			{
				case DataType.String:				output.SetValue(Convert.ToString(objValue));				break;
				case DataType.Tag:					output.SetTagValue(Convert.ToString(objValue));				break;
				case DataType.Integer:				output.SetValue(Convert.ToInt32(objValue));					break;
				case DataType.Layer:				output.SetLayerValue(Convert.ToInt32(objValue));			break;
				// The value is converted to double and then narrowed, so whatever numeric type the
				// property declares reaches the output as a float.
				case DataType.Float:				output.SetValue((float)Convert.ToDouble(objValue));			break;
				case DataType.Boolean:				output.SetValue(Convert.ToBoolean(objValue));				break;
				case DataType.Toggle:				output.SetToggleValue(Convert.ToBoolean(objValue));			break;
				case DataType.Vector2:				output.SetValue((Vector2)objValue);							break;
				case DataType.Vector3:				output.SetValue((Vector3)objValue);							break;
				case DataType.Vector4:				output.SetValue((Vector4)objValue);							break;
				case DataType.Rect:					output.SetValue((Rect)objValue);							break;
				case DataType.Color:				output.SetValue((Color)objValue);							break;
				// If the value cannot be cast to UnityEngine.Object, the exception is swallowed
				// and the output stays unchanged; a null value casts without error and is passed
				// on.
				case DataType.Object:
					try
					{
						output.SetValue((UnityEngine.Object)objValue, infoType);
					}
					catch
					{
					}
					break;
				// The value is converted to an int and rebuilt with Enum.ToObject, so the output
				// receives a member of the property's own enum type; for example, underlying value
				// 2 becomes that enum's member with value 2.
				case DataType.Enum:					output.SetValue((Enum)Enum.ToObject(infoType, Convert.ToInt32(objValue)));			break;
				case DataType.AnimationCurve:		output.SetValue((AnimationCurve)objValue);											break;
				case DataType.Bounds:				output.SetValue((Bounds)objValue);													break;
				case DataType.Quaternion:			output.SetValue((Quaternion)objValue);												break;
			}
		}
	}
}

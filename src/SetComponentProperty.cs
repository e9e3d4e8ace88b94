/*
 * Sets a property on any Component by reflection, looking the property up by name on the
 * component's runtime type. OnExecute resolves the target and the name, then maps the property's
 * declared type to a DataType with DataTypeUtils.ToDataType, and writes the typed value inherited
 * from ValueAction that matches it (stringValue, intValue and so on). The static Execute overloads
 * do the same for callers that pass the value directly. They share GetProperty, which also
 * requires the property's DataType to equal the overload's own. Every path returns silently when
 * the target, the name or the property is missing.
 */
using System;
using System.Reflection;
using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Sets the value of a property of the specified <c>Component</c>.
	/// </summary>
	[Help("en", "Sets the value of a property of the specified Component.")]
	[Help("es", "Establece el valor de una propiedad del Componente especificado.")]
	[AddComponentMenu("")]
	public sealed class SetComponentProperty : ValueAction
	{
		#region Fields - Serialized

		/// <summary>
		/// Component passed as the default to _targetVar.GetValue; OnExecute stops without writing
		/// when the resolved component is null.
		/// </summary>
		[SerializeField]
		private Component _target = null;

		[SerializeField]
		private Variable _targetVar = null;

		/// <summary>
		/// Property name passed as the default to _propertyVar.GetValue; it must match a property
		/// name exactly, because Type.GetProperty compares names case-sensitively.
		/// </summary>
		[SerializeField]
		private string _property = null;

		[SerializeField]
		private Variable _propertyVar = null;

		#endregion

		protected override void OnExecute()
		{
			Component target = _targetVar.GetValue<Component>(_target);
			if (target == null)
			{
				return;
			}

			string property = _propertyVar.GetValue(_property);
			// A null name ends the action before any reflection lookup is made.
			if (property == null)
			{
				return;
			}

			// Type.GetProperty with only a name searches the public instance and static properties
			// of the runtime type, including inherited ones, so properties declared on a derived
			// component class are found as well as those on Component.
			PropertyInfo info = target.GetType().GetProperty(property);
			if (info == null)
			{
				return;
			}

			Type type = info.PropertyType;

			// The declared type of the property picks which inherited typed value is written; a
			// DataType with no case here leaves the property unchanged.
			switch (DataTypeUtils.ToDataType(type))
			{
				case DataType.String:
					info.SetValue(target, stringValue, null);
					break;
				case DataType.Integer:
					info.SetValue(target, intValue, null);
					break;
				case DataType.Float:
					info.SetValue(target, floatValue, null);
					break;
				case DataType.Boolean:
					info.SetValue(target, boolValue, null);
					break;
				case DataType.Vector2:
					info.SetValue(target, vector2Value, null);
					break;
				case DataType.Vector3:
					info.SetValue(target, vector3Value, null);
					break;
				case DataType.Vector4:
					info.SetValue(target, vector4Value, null);
					break;
				case DataType.Rect:
					info.SetValue(target, rectValue, null);
					break;
				case DataType.Color:
					info.SetValue(target, colorValue, null);
					break;
				case DataType.Object:
					// The Object category is checked again against UnityEngine.Object, so only
					// properties whose type accepts a Unity object receive objectValue; any other
					// property in this category is left as it is.
					if (typeof(UnityEngine.Object).IsAssignableFrom(type))
					{
						info.SetValue(target, objectValue, null);
					}
					break;
				case DataType.Enum:
					// The enum is stored as an int and rebuilt for the property's own enum type;
					// for example, enumIntValue 2 becomes the member of that enum whose underlying
					// value is 2.
					info.SetValue(target, Enum.ToObject(type, enumIntValue), null);
					break;
				case DataType.AnimationCurve:
					info.SetValue(target, animationCurveValue, null);
					break;
				case DataType.Bounds:
					info.SetValue(target, boundsValue, null);
					break;
				case DataType.Quaternion:
					info.SetValue(target, quaternionValue, null);
					break;
			}
		}

		#region Static functions

		/// <summary>
		/// Returns the property only when the target and name are non-null, the runtime type has a
		/// public property of that name, and its type maps to exactly the requested DataType; any
		/// other case gives null.
		/// </summary>
		private static PropertyInfo GetProperty(
			Component target,
			string propertyName,
			DataType dataType)
		{
			if (target == null)
			{
				return null;
			}

			if (propertyName == null)
			{
				return null;
			}

			PropertyInfo info = target.GetType().GetProperty(propertyName);
			if (info == null)
			{
				return null;
			}

			Type type = info.PropertyType;
			// No conversion happens here: an int overload aimed at a float property compares
			// Integer with Float, returns null, and the caller writes nothing.
			if (DataTypeUtils.ToDataType(type) != dataType)
			{
				return null;
			}

			return info;
		}

		/// <summary>
		/// Each overload looks the property up with its own DataType and writes only when
		/// GetProperty returns a match, so an unknown name or a mismatched type does nothing.
		/// </summary>
		public static void Execute(Component target, string propertyName, string value)
		{
			PropertyInfo info = GetProperty(target, propertyName, DataType.String);
			if (info != null)
			{
				info.SetValue(target, value, null);
			}
		}

		public static void Execute(Component target, string propertyName, int value)
		{
			PropertyInfo info = GetProperty(target, propertyName, DataType.Integer);
			if (info != null)
			{
				info.SetValue(target, value, null);
			}
		}

		public static void Execute(Component target, string propertyName, float value)
		{
			PropertyInfo info = GetProperty(target, propertyName, DataType.Float);
			if (info != null)
			{
				info.SetValue(target, value, null);
			}
		}

		public static void Execute(Component target, string propertyName, bool value)
		{
			PropertyInfo info = GetProperty(target, propertyName, DataType.Boolean);
			if (info != null)
			{
				info.SetValue(target, value, null);
			}
		}

		public static void Execute(Component target, string propertyName, Vector2 value)
		{
			PropertyInfo info = GetProperty(target, propertyName, DataType.Vector2);
			if (info != null)
			{
				info.SetValue(target, value, null);
			}
		}

		public static void Execute(Component target, string propertyName, Vector3 value)
		{
			PropertyInfo info = GetProperty(target, propertyName, DataType.Vector3);
			if (info != null)
			{
				info.SetValue(target, value, null);
			}
		}

		public static void Execute(Component target, string propertyName, Vector4 value)
		{
			PropertyInfo info = GetProperty(target, propertyName, DataType.Vector4);
			if (info != null)
			{
				info.SetValue(target, value, null);
			}
		}

		public static void Execute(Component target, string propertyName, Rect value)
		{
			PropertyInfo info = GetProperty(target, propertyName, DataType.Rect);
			if (info != null)
			{
				info.SetValue(target, value, null);
			}
		}

		public static void Execute(Component target, string propertyName, Color value)
		{
			PropertyInfo info = GetProperty(target, propertyName, DataType.Color);
			if (info != null)
			{
				info.SetValue(target, value, null);
			}
		}

		public static void Execute(Component target, string propertyName, UnityEngine.Object value)
		{
			PropertyInfo info = GetProperty(target, propertyName, DataType.Object);
			// GetProperty already requires DataType.Object, and the property type is also tested
			// against UnityEngine.Object, as in OnExecute, before the value is assigned.
			if (info != null && typeof(UnityEngine.Object).IsAssignableFrom(info.PropertyType))
			{
				info.SetValue(target, value, null);
			}
		}

		/// <summary>
		/// Unlike OnExecute, which builds the enum from enumIntValue with Enum.ToObject, this
		/// overload passes the caller's enum value to SetValue as it is.
		/// </summary>
		public static void Execute(Component target, string propertyName, Enum value)
		{
			PropertyInfo info = GetProperty(target, propertyName, DataType.Enum);
			if (info != null)
			{
				info.SetValue(target, value, null);
			}
		}

		public static void Execute(Component target, string propertyName, AnimationCurve value)
		{
			PropertyInfo info = GetProperty(target, propertyName, DataType.AnimationCurve);
			if (info != null)
			{
				info.SetValue(target, value, null);
			}
		}

		public static void Execute(Component target, string propertyName, Bounds value)
		{
			PropertyInfo info = GetProperty(target, propertyName, DataType.Bounds);
			if (info != null)
			{
				info.SetValue(target, value, null);
			}
		}

		public static void Execute(Component target, string propertyName, Quaternion value)
		{
			PropertyInfo info = GetProperty(target, propertyName, DataType.Quaternion);
			if (info != null)
			{
				info.SetValue(target, value, null);
			}
		}

		#endregion
	}
}

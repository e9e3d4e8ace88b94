using System;
using System.Globalization;
using UnityEngine;
using Object = UnityEngine.Object;

namespace GameFlow
{
	/// <summary>
	/// Reads and writes on Variable fields that may be null. A null field means that the value was
	/// typed in the block itself: GetValue then returns the typed value given, and SetValue does
	/// nothing. SetValue gives the variable the type of the value it writes (SetTagValue,
	/// SetLayerValue and SetToggleValue their own kinds), writes through an indirect variable to
	/// its target, and leaves read-only variables alone.
	/// </summary>
	public static class VariableExt
	{
		/// <summary>
		/// While true, SetValue writes read-only variables too (event programs open it while they
		/// copy an event into their parameters).
		/// </summary>
		internal static bool _allowSet;

		#region GetValue

		public static string GetValue(this Variable variable, string defaultValue)
		{
			return variable != null ? variable.stringValue : defaultValue;
		}

		/// <summary>
		/// A number is written with the format (for example "0.00"); other values as their string.
		/// </summary>
		public static string GetValue(this Variable variable, string defaultValue, string format, GameObject context)
		{
			if (variable == null)
				return defaultValue;
			var number = variable.IsNumeric() ? variable.ToSystemObject() as IFormattable : null;
			if (number != null && !string.IsNullOrEmpty(format))
				return number.ToString(format, CultureInfo.InvariantCulture);
			return variable.stringValue;
		}

		public static int GetValue(this Variable variable, int defaultValue)
		{
			return variable != null ? variable.intValue : defaultValue;
		}

		public static float GetValue(this Variable variable, float defaultValue)
		{
			return variable != null ? variable.floatValue : defaultValue;
		}

		public static bool GetValue(this Variable variable, bool defaultValue)
		{
			return variable != null ? variable.boolValue : defaultValue;
		}

		public static Vector2 GetValue(this Variable variable, Vector2 defaultValue)
		{
			return variable != null ? variable.vector2Value : defaultValue;
		}

		public static Vector3 GetValue(this Variable variable, Vector3 defaultValue)
		{
			return variable != null ? variable.vector3Value : defaultValue;
		}

		public static Vector4 GetValue(this Variable variable, Vector4 defaultValue)
		{
			return variable != null ? variable.vector4Value : defaultValue;
		}

		public static Rect GetValue(this Variable variable, Rect defaultValue)
		{
			return variable != null ? variable.rectValue : defaultValue;
		}

		public static Color GetValue(this Variable variable, Color defaultValue)
		{
			return variable != null ? variable.colorValue : defaultValue;
		}

		public static Quaternion GetValue(this Variable variable, Quaternion defaultValue)
		{
			return variable != null ? variable.quaternionValue : defaultValue;
		}

		public static Bounds GetValue(this Variable variable, Bounds defaultValue)
		{
			return variable != null ? variable.boundsValue : defaultValue;
		}

		public static AnimationCurve GetValue(this Variable variable, AnimationCurve defaultValue)
		{
			return variable != null ? variable.animationCurveValue : defaultValue;
		}

		/// <summary>
		/// The result has the type of the typed value, so the caller can cast it back: a variable
		/// of another enum type, or a number, gives the member with the same number.
		/// </summary>
		public static Enum GetValue(this Variable variable, Enum defaultValue)
		{
			if (variable == null)
				return defaultValue;
			Enum value = variable.enumValue;
			if (defaultValue == null || value != null && value.GetType() == defaultValue.GetType())
				return value;
			return (Enum)Enum.ToObject(defaultValue.GetType(), value != null ? Convert.ToInt64(value) : variable.intValue);
		}

		public static T GetValue<T>(this Variable variable, T defaultValue) where T : Object
		{
			return variable != null ? variable.objectValue as T : defaultValue;
		}

		/// <summary>
		/// The value boxed as its type, or null for a null variable.
		/// </summary>
		public static object GetValue(this Variable variable)
		{
			return variable != null ? variable.ToSystemObject() : null;
		}

		/// <summary>
		/// The component T of the variable's object: the object itself, or the one on its
		/// GameObject.
		/// </summary>
		public static T GetComponent<T>(this Variable variable, T defaultValue) where T : Component
		{
			return variable != null ? ComponentOf<T>(variable.objectValue) : defaultValue;
		}

		/// <summary>
		/// The same, with the GameObject whose component is used when the variable is null.
		/// </summary>
		public static T GetComponent<T>(this Variable variable, GameObject defaultValue) where T : Component
		{
			return ComponentOf<T>(variable != null ? variable.objectValue : defaultValue);
		}

		private static T ComponentOf<T>(Object value) where T : Component
		{
			if (value is T)
				return (T)value;
			var gameObject = value as GameObject;
			if (gameObject != null)
				return gameObject.GetComponent<T>();
			var component = value as Component;
			return component != null ? component.GetComponent<T>() : null;
		}

		#endregion

		#region SetValue

		public static void SetValue(this Variable variable, string value)
		{
			Set(variable, value, typeof(string), DataType.String);
		}

		/// <summary>
		/// The string is expanded first ("${Name}" gives the value of the variable Name, looked up
		/// on the context first).
		/// </summary>
		public static void SetValue(this Variable variable, string value, GameObject context)
		{
			Set(variable, value.Expanded(context), typeof(string), DataType.String);
		}

		public static void SetTagValue(this Variable variable, string value)
		{
			Set(variable, value, typeof(string), DataType.Tag);
		}

		public static void SetValue(this Variable variable, int value)
		{
			Set(variable, value, typeof(int), DataType.Integer);
		}

		public static void SetLayerValue(this Variable variable, int value)
		{
			Set(variable, value, typeof(int), DataType.Layer);
		}

		public static void SetValue(this Variable variable, float value)
		{
			Set(variable, value, typeof(float), DataType.Float);
		}

		public static void SetValue(this Variable variable, bool value)
		{
			Set(variable, value, typeof(bool), DataType.Boolean);
		}

		public static void SetToggleValue(this Variable variable, bool value)
		{
			Set(variable, value, typeof(bool), DataType.Toggle);
		}

		public static void SetValue(this Variable variable, Vector2 value)
		{
			Set(variable, value, typeof(Vector2), DataType.Vector2);
		}

		public static void SetValue(this Variable variable, Vector3 value)
		{
			Set(variable, value, typeof(Vector3), DataType.Vector3);
		}

		public static void SetValue(this Variable variable, Vector4 value)
		{
			Set(variable, value, typeof(Vector4), DataType.Vector4);
		}

		public static void SetValue(this Variable variable, Rect value)
		{
			Set(variable, value, typeof(Rect), DataType.Rect);
		}

		public static void SetValue(this Variable variable, Color value)
		{
			Set(variable, value, typeof(Color), DataType.Color);
		}

		public static void SetValue(this Variable variable, Quaternion value)
		{
			Set(variable, value, typeof(Quaternion), DataType.Quaternion);
		}

		public static void SetValue(this Variable variable, Bounds value)
		{
			Set(variable, value, typeof(Bounds), DataType.Bounds);
		}

		public static void SetValue(this Variable variable, AnimationCurve value)
		{
			Set(variable, value, typeof(AnimationCurve), DataType.AnimationCurve);
		}

		public static void SetValue(this Variable variable, Enum value)
		{
			if (value != null)
				Set(variable, value, value.GetType(), DataType.Enum);
		}

		/// <summary>
		/// The variable takes the type of the object; a null keeps the variable's object type. On
		/// an indirect variable the object is the Variable that it stands for.
		/// </summary>
		public static void SetValue(this Variable variable, Object value)
		{
			Type type = value != null ? value.GetType() : variable != null && variable.dataType == DataType.Object ? variable.type : typeof(Object);
			SetValue(variable, value, type);
		}

		/// <summary>
		/// The variable is typed as given, so a null object still has its type.
		/// </summary>
		public static void SetValue(this Variable variable, Object value, Type type)
		{
			if (variable != null && variable.isIndirect)
			{
				if (!variable.isReadOnly || _allowSet)
					variable.objectValue = value;
				return;
			}
			Set(variable, value, type != null && typeof(Object).IsAssignableFrom(type) ? type : typeof(Object), DataType.Object);
		}

		private static void Set(Variable variable, object value, Type type, DataType dataType)
		{
			if (variable != null && variable.isIndirect)
				variable = variable.indirection;
			if (variable != null && (!variable.isReadOnly || _allowSet))
				variable.Assign(value, type, dataType);
		}

		#endregion
	}
}

using System;
using UnityEngine;

namespace GameFlow
{
	public static class DataTypeUtils
	{
		/// <summary>
		/// The DataType that holds values of the type: int and long are Integer, float and double
		/// Float, enums Enum, engine objects Object. Tag, Layer and Toggle have no type of their own,
		/// and any other type reads as String.
		/// </summary>
		public static DataType ToDataType(this Type type)
		{
			if (type == null || type == typeof(string)) return DataType.String;
			if (type == typeof(int) || type == typeof(long)) return DataType.Integer;
			if (type == typeof(float) || type == typeof(double)) return DataType.Float;
			if (type == typeof(bool)) return DataType.Boolean;
			if (type == typeof(Vector2)) return DataType.Vector2;
			if (type == typeof(Vector3)) return DataType.Vector3;
			if (type == typeof(Vector4)) return DataType.Vector4;
			if (type == typeof(Rect)) return DataType.Rect;
			if (type == typeof(Color)) return DataType.Color;
			if (type == typeof(Quaternion)) return DataType.Quaternion;
			if (type == typeof(Bounds)) return DataType.Bounds;
			if (type == typeof(AnimationCurve)) return DataType.AnimationCurve;
			if (type.IsEnum) return DataType.Enum;
			if (typeof(UnityEngine.Object).IsAssignableFrom(type)) return DataType.Object;
			return DataType.String;
		}
	}
}

/*
 * Writes a value into a named public field or property of a MonoBehaviour at run time using
 * reflection. OnExecute resolves the target and the member name through optional Variables, tries
 * a field first and then a writable property, and picks which inherited typed value to write from
 * the member type's DataType. The static Execute overloads do the same for callers that pass a
 * value directly: through GetField and GetProperty they require an exact DataType match, and they
 * do nothing when the member is absent or its type differs.
 */
using UnityEngine;
using System;
using System.Reflection;

namespace GameFlow
{
	/// <summary>
	/// An empty menu path keeps this component out of Unity's Add Component menu.
	/// </summary>
	[AddComponentMenu("")]
	[Help("en", "Sets the value of the specified script variable using Reflection.")]
	[Help("es", "Establece el valor de la variable de script especificada usando Reflection.")]
	public sealed class SetScriptProperty : ValueAction
	{
		/// <summary>
		/// Passed to _targetVar.GetValue in OnExecute, and the result is cast to MonoBehaviour, so
		/// a result of any other type stops the action before any lookup.
		/// </summary>
		[SerializeField]
		private MonoBehaviour _target = null;

		[SerializeField]
		private Variable _targetVar = null;

		/// <summary>
		/// Passed to _propertyVar.GetValue; the resulting name is matched case-sensitively against
		/// public members only, since the lookups use Type.GetField(string) and
		/// Type.GetProperty(string) without binding flags.
		/// </summary>
		[SerializeField]
		private string _property = null;

		[SerializeField]
		private Variable _propertyVar = null;

		protected override void OnExecute() 
		{
			// The 'as' cast turns a result that is not a MonoBehaviour into null, which is handled
			// by the check below.
			MonoBehaviour target = _targetVar.GetValue(_target) as MonoBehaviour;

			if (target == null)
			{
				return;
			}
			
			string propertyName = _propertyVar.GetValue(_property);

			if (propertyName == null)
			{
				return;
			}

			// The field lookup runs before the property lookup, so a matching public field is
			// written even when a property of the same name is also reachable.
			FieldInfo field = target.GetType().GetField(propertyName);

			if (field != null)
			{
				try
				{
					Type fieldType = field.FieldType;

					// The member's type is mapped to a DataType, and that decides which inherited
					// typed value is written; a type with no case below falls through and nothing
					// is written.
					switch (fieldType.ToDataType())
					{
						case DataType.String:
							field.SetValue(target, stringValue);
							break;

						case DataType.Integer:
							field.SetValue(target, intValue);
							break;

						case DataType.Float:
							field.SetValue(target, floatValue);
							break;

						case DataType.Boolean:
							field.SetValue(target, boolValue);
							break;

						case DataType.Vector2:
							field.SetValue(target, vector2Value);
							break;

						case DataType.Vector3:
							field.SetValue(target, vector3Value);
							break;

						case DataType.Vector4:
							field.SetValue(target, vector4Value);
							break;

						case DataType.Rect:
							field.SetValue(target, rectValue);
							break;

						case DataType.Color:
							field.SetValue(target, colorValue);
							break;

						// Only members typed as UnityEngine.Object or a subclass get objectValue;
						// for any other type with this DataType the write is skipped.
						case DataType.Object:

							if (typeof(UnityEngine.Object).IsAssignableFrom(field.FieldType))
							{
								field.SetValue(target, objectValue);
							}
							break;

						// Enum.ToObject turns the stored integer into a value of the field's own
						// enum type; for example, enumIntValue 2 becomes whichever member of that
						// enum has underlying value 2.
						case DataType.Enum:
							field.SetValue(target, Enum.ToObject(fieldType, enumIntValue) as Enum);
							break;

						case DataType.AnimationCurve:
							field.SetValue(target, animationCurveValue);
							break;
						
						case DataType.Bounds:
							field.SetValue(target, boundsValue);
							break;

						case DataType.Quaternion:
							field.SetValue(target, quaternionValue);
							break;
					}
				}
				catch(Exception e)
				{
					throw e;
				}
					
				// Returning here means a found field ends the action even when no case matched, so
				// the property lookup runs only when no public field has this name.
				return;
			}

			// Reached only when no public field with this name exists.
			PropertyInfo property = target.GetType().GetProperty(propertyName);

			// Read-only properties are skipped, so the switch only runs for properties that have a
			// setter.
			if (property != null && property.CanWrite)
			{
				try
				{
					Type propertyType = property.PropertyType;

					switch (propertyType.ToDataType())
					{
						case DataType.String:
							// The null third argument is the index list, which non-indexed
							// properties need.
							property.SetValue(target, stringValue, null);
							break;

						case DataType.Integer:
							property.SetValue(target, intValue, null);
							break;

						case DataType.Float:
							property.SetValue(target, floatValue, null);
							break;

						case DataType.Boolean:
							property.SetValue(target, boolValue, null);
							break;

						case DataType.Vector2:
							property.SetValue(target, vector2Value, null);
							break;

						case DataType.Vector3:
							property.SetValue(target, vector3Value, null);
							break;

						case DataType.Vector4:
							property.SetValue(target, vector4Value, null);
							break;

						case DataType.Rect:
							property.SetValue(target, rectValue, null);
							break;

						case DataType.Color:
							property.SetValue(target, colorValue, null);
							break;

						case DataType.Object:

							if (typeof(UnityEngine.Object).IsAssignableFrom(property.PropertyType))
							{
								property.SetValue(target, objectValue, null);
							}
							break;

						case DataType.Enum:
							property.SetValue(target, Enum.ToObject(propertyType, enumIntValue) as Enum, null);
							break;

						case DataType.AnimationCurve:
							property.SetValue(target, animationCurveValue, null);
							break;
						
						case DataType.Bounds:
							property.SetValue(target, boundsValue, null);
							break;

						case DataType.Quaternion:
							property.SetValue(target, quaternionValue, null);
							break;
					}
				}
				catch(Exception e)
				{
					throw e;
				}
			}
		}

		/// <summary>
		/// Returns the public field only when the target and name are non-null, the field exists,
		/// and its type maps to exactly the requested DataType; every other case yields null.
		/// </summary>
		private static FieldInfo GetField(MonoBehaviour target, string propertyName, DataType dataType)
		{
			if (target == null)
			{
				return null;
			}
			
			if (propertyName == null)
			{
				return null;
			}

			FieldInfo field = target.GetType().GetField(propertyName);
			
			if (field == null)
			{
				return null;
			}

			Type fieldType = field.FieldType;
			
			if (fieldType.ToDataType() != dataType)
			{
				return null;
			}

			return field;
		}

		/// <summary>
		/// Mirrors GetField for properties: null on a null target or name, a missing property, or a
		/// type that does not map to the requested DataType.
		/// </summary>
		private static PropertyInfo GetProperty(MonoBehaviour target, string propertyName, DataType dataType)
		{
			if (target == null)
			{
				return null;
			}
			
			if (propertyName == null)
			{
				return null;
			}

			PropertyInfo property = target.GetType().GetProperty(propertyName);
			
			if (property == null)
			{
				return null;
			}

			Type propertyType = property.PropertyType;

			if (propertyType.ToDataType() != dataType)
			{
				return null;
			}

			return property;
		}

		/// <summary>
		/// Each static overload writes the field if GetField accepts it and otherwise tries the
		/// property; if neither matches, the call does nothing and reports nothing.
		/// </summary>
		public static void Execute(MonoBehaviour target, string propertyName, string value)
		{
			FieldInfo field = GetField(target, propertyName, DataType.String);

			if (field != null)
			{
				field.SetValue(target, value);
				return;
			}

			PropertyInfo property = GetProperty(target, propertyName, DataType.String);

			if (property != null)
			{
				property.SetValue(target, value, null);
				return;
			}
		}

		/// <summary>
		/// The value is written only to a member whose type maps to DataType.Integer; if the named
		/// member maps to any other DataType, both lookups return null and nothing changes.
		/// </summary>
		public static void Execute(MonoBehaviour target, string propertyName, int value)
		{
			FieldInfo field = GetField(target, propertyName, DataType.Integer);
			
			if (field != null)
			{
				field.SetValue(target, value);
				return;
			}
			
			PropertyInfo property = GetProperty(target, propertyName, DataType.Integer);
			
			if (property != null)
			{
				property.SetValue(target, value, null);
				return;
			}
		}

		public static void Execute(MonoBehaviour target, string propertyName, float value)
		{
			FieldInfo field = GetField(target, propertyName, DataType.Float);
			
			if (field != null)
			{
				field.SetValue(target, value);
				return;
			}
			
			PropertyInfo property = GetProperty(target, propertyName, DataType.Float);
			
			if (property != null)
			{
				property.SetValue(target, value, null);
				return;
			}
		}

		public static void Execute(MonoBehaviour target, string propertyName, bool value)
		{
			FieldInfo field = GetField(target, propertyName, DataType.Boolean);
			
			if (field != null)
			{
				field.SetValue(target, value);
				return;
			}
			
			PropertyInfo property = GetProperty(target, propertyName, DataType.Boolean);
			
			if (property != null)
			{
				property.SetValue(target, value, null);
				return;
			}
		}

		public static void Execute(MonoBehaviour target, string propertyName, Vector2 value)
		{
			FieldInfo field = GetField(target, propertyName, DataType.Vector2);
			
			if (field != null)
			{
				field.SetValue(target, value);
				return;
			}
			
			PropertyInfo property = GetProperty(target, propertyName, DataType.Vector2);
			
			if (property != null)
			{
				property.SetValue(target, value, null);
				return;
			}
		}

		public static void Execute(MonoBehaviour target, string propertyName, Vector3 value)
		{
			FieldInfo field = GetField(target, propertyName, DataType.Vector3);
			
			if (field != null)
			{
				field.SetValue(target, value);
				return;
			}
			
			PropertyInfo property = GetProperty(target, propertyName, DataType.Vector3);
			
			if (property != null)
			{
				property.SetValue(target, value, null);
				return;
			}
		}

		public static void Execute(MonoBehaviour target, string propertyName, Vector4 value)
		{
			FieldInfo field = GetField(target, propertyName, DataType.Vector4);
			
			if (field != null)
			{
				field.SetValue(target, value);
				return;
			}
			
			PropertyInfo property = GetProperty(target, propertyName, DataType.Vector4);
			
			if (property != null)
			{
				property.SetValue(target, value, null);
				return;
			}
		}

		public static void Execute(MonoBehaviour target, string propertyName, Rect value)
		{
			FieldInfo field = GetField(target, propertyName, DataType.Rect);
			
			if (field != null)
			{
				field.SetValue(target, value);
				return;
			}
			
			PropertyInfo property = GetProperty(target, propertyName, DataType.Rect);
			
			if (property != null)
			{
				property.SetValue(target, value, null);
				return;
			}
		}

		public static void Execute(MonoBehaviour target, string propertyName, Color value)
		{
			FieldInfo field = GetField(target, propertyName, DataType.Color);
			
			if (field != null)
			{
				field.SetValue(target, value);
				return;
			}
			
			PropertyInfo property = GetProperty(target, propertyName, DataType.Color);
			
			if (property != null)
			{
				property.SetValue(target, value, null);
				return;
			}
		}

		/// <summary>
		/// Unlike OnExecute, this overload does not check IsAssignableFrom itself; it relies only
		/// on the member type mapping to DataType.Object.
		/// </summary>
		public static void Execute(MonoBehaviour target, string propertyName, UnityEngine.Object value)
		{
			FieldInfo field = GetField(target, propertyName, DataType.Object);
			
			if (field != null)
			{
				field.SetValue(target, value);
				return;
			}
			
			PropertyInfo property = GetProperty(target, propertyName, DataType.Object);
			
			if (property != null)
			{
				property.SetValue(target, value, null);
				return;
			}
		}

		/// <summary>
		/// The boxed enum is handed to SetValue as it is, so it must be of a type assignable to the
		/// member, or reflection throws an ArgumentException.
		/// </summary>
		public static void Execute(MonoBehaviour target, string propertyName, Enum value)
		{
			FieldInfo field = GetField(target, propertyName, DataType.Enum);
			
			if (field != null)
			{
				field.SetValue(target, value);
				return;
			}
			
			PropertyInfo property = GetProperty(target, propertyName, DataType.Enum);
			
			if (property != null)
			{
				property.SetValue(target, value, null);
				return;
			}
		}

		/// <summary>
		/// Same pattern as the other overloads: a field first, then a property, each gated on
		/// DataType.AnimationCurve.
		/// </summary>
		public static void Execute(MonoBehaviour target, string propertyName, AnimationCurve value)
		{
			FieldInfo field = GetField(target, propertyName, DataType.AnimationCurve);
			
			if (field != null)
			{
				field.SetValue(target, value);
				return;
			}
			
			PropertyInfo property = GetProperty(target, propertyName, DataType.AnimationCurve);
			
			if (property != null)
			{
				property.SetValue(target, value, null);
				return;
			}
		}

		public static void Execute(MonoBehaviour target, string propertyName, Bounds value)
		{
			FieldInfo field = GetField(target, propertyName, DataType.Bounds);
			
			if (field != null)
			{
				field.SetValue(target, value);
				return;
			}
			
			PropertyInfo property = GetProperty(target, propertyName, DataType.Bounds);
			
			if (property != null)
			{
				property.SetValue(target, value, null);
				return;
			}
		}

		/// <summary>
		/// The last overload follows the same order, gated on DataType.Quaternion.
		/// </summary>
		public static void Execute(MonoBehaviour target, string propertyName, Quaternion value)
		{
			FieldInfo field = GetField(target, propertyName, DataType.Quaternion);
			
			if (field != null)
			{
				field.SetValue(target, value);
				return;
			}
			
			PropertyInfo property = GetProperty(target, propertyName, DataType.Quaternion);
			
			if (property != null)
			{
				property.SetValue(target, value, null);
				return;
			}
		}
	}
}

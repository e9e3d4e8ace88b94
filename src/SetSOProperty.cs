/*
 * Writes one value into a named public field or property of a ScriptableObject at run time, using
 * reflection. OnExecute resolves the target and member name, then picks which inherited value
 * member to write from the member's DataType. The static Execute overloads let other code do the
 * same with a typed value. Each path looks for a field first and tries a property only when no
 * usable field is found.
 */
using System;
using System.Reflection;
using UnityEngine;

namespace GameFlow {
	/// This class can be used to set the value of a ScriptableObject using Reflection.
	[Help("en", "Sets the value of the specified ScripableObject property using Reflection.")]
	[Help("es", "Modifica el valor de una propiedad del ScripableObject especificado usando Reflection.")]
	[AddComponentMenu("")]
	public sealed class SetSOProperty : ValueAction {
		#region Variables 
		/// <summary>
		/// ScriptableObject written to by OnExecute; it is passed to _targetVar.GetValue, and the
		/// result is used only if it is a ScriptableObject.
		/// </summary>
		[SerializeField] ScriptableObject	_target		  = null;
		[SerializeField] Variable			_targetVar    = null;
		/// <summary>
		/// Name of the field or property to write; the match is by exact, case-sensitive name.
		/// </summary>
		[SerializeField] string				_property;
		[SerializeField] Variable			_propertyVar  = null;
		#endregion
		#region Variable Properties
		#endregion
		#region Unity Methods
		#endregion
		#region Public methods
		/// <summary>
		/// Any of these cases ends the action with nothing written: no target, a null name, no
		/// matching member, or a member whose DataType has no case.
		/// </summary>
		protected override void OnExecute() {
			// The "as" cast turns a result that is not a ScriptableObject into null, so the next
			// line stops the action instead of failing later.
			var targetSo = _targetVar.GetValue( _target ) as ScriptableObject;
			if ( targetSo == null )	{ return; }
			
			string property = _propertyVar.GetValue( _property );
			if ( property == null ) { return; }
			// Type.GetField(string) with no binding flags finds only public fields, instance or
			// static, so private and serialized-only fields are not reached.
			FieldInfo fieldInfo = targetSo.GetType().GetField( property );
			if ( fieldInfo != null ) {
				Type type = fieldInfo.FieldType;			
				// The member's own type selects which inherited value member is written. For
				// example, a Vector3 field receives vector3Value, and every other typed value is
				// ignored.
				switch ( DataTypeUtils.ToDataType(type) ) {
					case DataType.String:
						fieldInfo.SetValue( targetSo, stringValue );
						break;
					case DataType.Integer:
						fieldInfo.SetValue( targetSo, intValue );
						break;
					case DataType.Float:
						fieldInfo.SetValue( targetSo, floatValue );
						break;
					case DataType.Boolean:
						fieldInfo.SetValue( targetSo, boolValue );
						break;
					case DataType.Vector2:
						fieldInfo.SetValue( targetSo, vector2Value );
						break;
					case DataType.Vector3:
						fieldInfo.SetValue( targetSo, vector3Value );
						break;
					case DataType.Vector4:
						fieldInfo.SetValue( targetSo, vector4Value );
						break;
					case DataType.Rect:
						fieldInfo.SetValue( targetSo, rectValue );
						break;
					case DataType.Color:
						fieldInfo.SetValue( targetSo, colorValue );
						break;
					case DataType.Object:
						fieldInfo.SetValue( targetSo, objectValue );
						break;
					// SetValue needs a boxed value of the field's exact enum type, so the stored
					// integer is converted first. For example, enumIntValue 2 becomes the member
					// of that enum whose underlying value is 2.
					case DataType.Enum:
						fieldInfo.SetValue( targetSo, Enum.ToObject( type, enumIntValue ) );
						break;
					case DataType.AnimationCurve:
						fieldInfo.SetValue( targetSo, animationCurveValue );
						break;
					case DataType.Bounds:
						fieldInfo.SetValue( targetSo, boundsValue );
						break;
					case DataType.Quaternion:
						fieldInfo.SetValue( targetSo, quaternionValue );
						break;
				}
				// Once a field with this name exists, the property lookup below is skipped, even
				// when the field's DataType matched none of the cases.
				return;
			}
			
			// Reached only when no public field has this name. Like GetField, GetProperty(string)
			// finds only public members.
			PropertyInfo propertyInfo = targetSo.GetType().GetProperty( property );
			if ( propertyInfo != null ) {
				Type type = propertyInfo.PropertyType;
				switch ( DataTypeUtils.ToDataType(type) ) {
					case DataType.String:
						// The null third argument is the index list, so only non-indexed
						// properties can be written here. A property without a setter makes
						// SetValue throw.
						propertyInfo.SetValue( targetSo, stringValue, null );
						break;
					case DataType.Integer:
						propertyInfo.SetValue( targetSo, intValue, null );
						break;
					case DataType.Float:
						propertyInfo.SetValue( targetSo, floatValue, null );
						break;
					case DataType.Boolean:
						propertyInfo.SetValue( targetSo, boolValue, null );
						break;
					case DataType.Vector2:
						propertyInfo.SetValue( targetSo, vector2Value, null );
						break;
					case DataType.Vector3:
						propertyInfo.SetValue( targetSo, vector3Value, null );
						break;
					case DataType.Vector4:
						propertyInfo.SetValue( targetSo, vector4Value, null );
						break;
					case DataType.Rect:
						propertyInfo.SetValue( targetSo, rectValue, null );
						break;
					case DataType.Color:
						propertyInfo.SetValue( targetSo, colorValue, null );
						break;
					case DataType.Object:
						propertyInfo.SetValue( targetSo, objectValue, null );
						break;
					case DataType.Enum:
						propertyInfo.SetValue( targetSo, Enum.ToObject( type, enumIntValue ), null );
						break;
					case DataType.AnimationCurve:
						propertyInfo.SetValue( targetSo, animationCurveValue, null );
						break;
					case DataType.Bounds:
						propertyInfo.SetValue( targetSo, boundsValue, null );
						break;
					case DataType.Quaternion:
						propertyInfo.SetValue( targetSo, quaternionValue, null );
						break;
				}
			}
		}
		/// <summary>
		/// Returns the public field only when the target and name are non-null, the field exists,
		/// and its DataType equals the one requested. Otherwise it returns null, so callers can
		/// fall through to the property lookup.
		/// </summary>
		private static FieldInfo GetField( ScriptableObject target, string propertyName, DataType dataType )
		{
			if ( target == null )		{ return null; }
			if ( propertyName == null )	{ return null; }

			FieldInfo fieldInfo = target.GetType().GetField( propertyName );
			if ( fieldInfo == null )	{ return null; }
			
			Type type = fieldInfo.FieldType;
			if ( DataTypeUtils.ToDataType(type) != dataType )	{ return null; }
			
			return fieldInfo;
		}
		
		/// <summary>
		/// Same checks as GetField, applied to public properties. A null result tells the Execute
		/// overloads to write nothing.
		/// </summary>
		private static PropertyInfo GetProperty( ScriptableObject target, string propertyName, DataType dataType )
		{
			if ( target == null )		{ return null; }
			if ( propertyName == null )	{ return null; }
			
			PropertyInfo propertyInfo = target.GetType().GetProperty( propertyName );
			if ( propertyInfo == null )	{ return null; }
			
			Type type = propertyInfo.PropertyType;
			if ( DataTypeUtils.ToDataType(type) != dataType )	{ return null; }
			
			return propertyInfo;
		}
		
		/// <summary>
		/// Each Execute overload fixes the DataType from its parameter type, then tries a matching
		/// field before a matching property. For example, Execute(so, "speed", 3) binds to the int
		/// overload and asks for DataType.Integer. If ToDataType reports a float "speed" field as
		/// anything else, both lookups return null and nothing is written.
		/// </summary>
		public static void Execute( ScriptableObject target, string propertyName, string value ) {
			DataType dataType = DataType.String;
			FieldInfo fieldInfo = GetField( target, propertyName, dataType );
			if ( fieldInfo != null ) {
				// The return keeps a property that shares the field's name from being written a
				// second time.
				fieldInfo.SetValue( target, value );
				return;
			}
			
			PropertyInfo propertyInfo = GetProperty( target, propertyName, dataType );
			if ( propertyInfo != null ) {
				propertyInfo.SetValue( target, value, null );
			}
		}
		
		/// <summary>
		/// A null target or name is handled inside GetField and GetProperty, which both return
		/// null, so this overload just returns.
		/// </summary>
		public static void Execute( ScriptableObject target, string propertyName, int value ) {
			DataType dataType = DataType.Integer;
			FieldInfo fieldInfo = GetField( target, propertyName, dataType );
			if ( fieldInfo != null ) {
				fieldInfo.SetValue( target, value );
				return;
			}
			
			PropertyInfo propertyInfo = GetProperty( target, propertyName, dataType );
			if ( propertyInfo != null ) {
				propertyInfo.SetValue( target, value, null );
			}
		}
		
		public static void Execute( ScriptableObject target, string propertyName, float value ) {
			DataType dataType = DataType.Float;
			FieldInfo fieldInfo = GetField( target, propertyName, dataType );
			if ( fieldInfo != null ) {
				fieldInfo.SetValue( target, value );
				return;
			}
			
			PropertyInfo propertyInfo = GetProperty( target, propertyName, dataType );
			if ( propertyInfo != null ) {
				propertyInfo.SetValue( target, value, null );
			}
		}
		
		public static void Execute( ScriptableObject target, string propertyName, bool value ) {
			DataType dataType = DataType.Boolean;
			FieldInfo fieldInfo = GetField( target, propertyName, dataType );
			if ( fieldInfo != null ) {
				fieldInfo.SetValue( target, value );
				return;
			}
			
			PropertyInfo propertyInfo = GetProperty( target, propertyName, dataType );
			if ( propertyInfo != null ) {
				propertyInfo.SetValue( target, value, null );
			}
		}
		
		public static void Execute( ScriptableObject target, string propertyName, Vector2 value ) {
			DataType dataType = DataType.Vector2;
			FieldInfo fieldInfo = GetField( target, propertyName, dataType );
			if ( fieldInfo != null ) {
				fieldInfo.SetValue( target, value );
				return;
			}
			
			PropertyInfo propertyInfo = GetProperty( target, propertyName, dataType );
			if ( propertyInfo != null ) {
				propertyInfo.SetValue( target, value, null );
			}
		}
		
		public static void Execute( ScriptableObject target, string propertyName, Vector3 value ) {
			DataType dataType = DataType.Vector3;
			FieldInfo fieldInfo = GetField( target, propertyName, dataType );
			if ( fieldInfo != null ) {
				fieldInfo.SetValue( target, value );
				return;
			}
			
			PropertyInfo propertyInfo = GetProperty( target, propertyName, dataType );
			if ( propertyInfo != null ) {
				propertyInfo.SetValue( target, value, null );
			}
		}
		
		public static void Execute( ScriptableObject target, string propertyName, Vector4 value ) {
			DataType dataType = DataType.Vector4;
			FieldInfo fieldInfo = GetField( target, propertyName, dataType );
			if ( fieldInfo != null ) {
				fieldInfo.SetValue( target, value );
				return;
			}
			
			PropertyInfo propertyInfo = GetProperty( target, propertyName, dataType );
			if ( propertyInfo != null ) {
				propertyInfo.SetValue( target, value, null );
			}
		}
		
		public static void Execute( ScriptableObject target, string propertyName, Rect value ) {
			DataType dataType = DataType.Rect;
			FieldInfo fieldInfo = GetField( target, propertyName, dataType );
			if ( fieldInfo != null ) {
				fieldInfo.SetValue( target, value );
				return;
			}
			
			PropertyInfo propertyInfo = GetProperty( target, propertyName, dataType );
			if ( propertyInfo != null ) {
				propertyInfo.SetValue( target, value, null );
			}
		}
		
		public static void Execute( ScriptableObject target, string propertyName, Color value ) {
			DataType dataType = DataType.Color;
			FieldInfo fieldInfo = GetField( target, propertyName, dataType );
			if ( fieldInfo != null ) {
				fieldInfo.SetValue( target, value );
				return;
			}
			
			PropertyInfo propertyInfo = GetProperty( target, propertyName, dataType );
			if ( propertyInfo != null ) {
				propertyInfo.SetValue( target, value, null );
			}
		}
		
		/// <summary>
		/// The DataType check only compares categories, so the value's runtime type must still be
		/// assignable to the member's declared type for SetValue to accept it.
		/// </summary>
		public static void Execute( ScriptableObject target, string propertyName, UnityEngine.Object value ) {
			DataType dataType = DataType.Object;
			FieldInfo fieldInfo = GetField( target, propertyName, dataType );
			if ( fieldInfo != null ) {
				fieldInfo.SetValue( target, value );
				return;
			}
			
			PropertyInfo propertyInfo = GetProperty( target, propertyName, dataType );
			if ( propertyInfo != null ) {
				propertyInfo.SetValue( target, value, null );
			}
		}

		/// <summary>
		/// Unlike the enum path in OnExecute, this overload does no conversion and passes the boxed
		/// enum as given, so its enum type must be the member's declared type.
		/// </summary>
		public static void Execute( ScriptableObject target, string propertyName, Enum value ) {
			DataType dataType = DataType.Enum;
			FieldInfo fieldInfo = GetField( target, propertyName, dataType );
			if ( fieldInfo != null ) {
				fieldInfo.SetValue( target, value );
				return;
			}
			
			PropertyInfo propertyInfo = GetProperty( target, propertyName, dataType );
			if ( propertyInfo != null ) {
				propertyInfo.SetValue( target, value, null );
			}
		}
		
		/// <summary>
		/// The curve reference itself is stored, so later edits to that AnimationCurve instance
		/// show up through the target's field.
		/// </summary>
		public static void Execute( ScriptableObject target, string propertyName, AnimationCurve value ) {
			DataType dataType = DataType.AnimationCurve;
			FieldInfo fieldInfo = GetField( target, propertyName, dataType );
			if ( fieldInfo != null ) {
				fieldInfo.SetValue( target, value );
				return;
			}
			
			PropertyInfo propertyInfo = GetProperty( target, propertyName, dataType );
			if ( propertyInfo != null ) {
				propertyInfo.SetValue( target, value, null );
			}
		}
		
		public static void Execute( ScriptableObject target, string propertyName, Bounds value ) {
			DataType dataType = DataType.Bounds;
			FieldInfo fieldInfo = GetField( target, propertyName, dataType );
			if ( fieldInfo != null ) {
				fieldInfo.SetValue( target, value );
				return;
			}
			
			PropertyInfo propertyInfo = GetProperty( target, propertyName, dataType );
			if ( propertyInfo != null ) {
				propertyInfo.SetValue( target, value, null );
			}
		}
			
		/// <summary>
		/// Last overload. As with the others, a field of another DataType blocks nothing here:
		/// GetField returns null and a property with the same name and a matching DataType is
		/// written instead.
		/// </summary>
		public static void Execute( ScriptableObject target, string propertyName, Quaternion value ) {
			DataType dataType = DataType.Quaternion;
			FieldInfo fieldInfo = GetField( target, propertyName, dataType );
			if ( fieldInfo != null ) {
				fieldInfo.SetValue( target, value );
				return;
			}
			
			PropertyInfo propertyInfo = GetProperty( target, propertyName, dataType );
			if ( propertyInfo != null ) {
				propertyInfo.SetValue( target, value, null );
			}
		}
		#endregion
		#region Coroutines
		#endregion
	}
}

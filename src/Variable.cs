using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;
using Object = UnityEngine.Object;

namespace GameFlow
{
	/// <summary>
	/// A data block holding one value of a DataType. Each kind of value has its own serialized
	/// field; the typed properties read and write the field of the variable's kind and convert
	/// from and to the other kinds. An indirect variable stands for the Variable held in its object
	/// field: its values are read from and written to that one.
	/// </summary>
	[Help("en", "Definition of a variable.")]
	[Help("es", "Definición de una variable.")]
	[AddComponentMenu("")]
	public class Variable : DataBlock
	{
		[SerializeField] private string _typeName;
		[SerializeField] private DataType _dataType;
		[SerializeField] private bool _readOnly;
		[SerializeField] private bool _isPrivate;
		[SerializeField] private bool _isIndirect;
		[SerializeField] private string _indirectTypeName;
		[SerializeField] private DataType _indirectDataType;

		[SerializeField] private string _stringValue = "";
		[SerializeField] private int _intValue;
		[SerializeField] private float _floatValue;
		[SerializeField] private bool _boolValue;
		[SerializeField] private Vector2 _vector2Value;
		[SerializeField] private Vector3 _vector3Value;
		[SerializeField] private Vector4 _vector4Value;
		[SerializeField] private Rect _rectValue;
		[SerializeField] private Color _colorValue = Color.black;
		[SerializeField] private Object _objectValue;
		[SerializeField] private AnimationCurve _animationCurveValue;
		[SerializeField] private Bounds _boundsValue;
		[SerializeField] private Quaternion _quaternionValue = Quaternion.identity;

		private Type _type;
		/// <summary>Type name, data type and value at load (or before the first change).</summary>
		private object[] _initial;

		/// <summary>Listeners of VariableChangeEvent.</summary>
		protected List<Object> _changeListeners = new List<Object>();

		#region Type

		/// <summary>
		/// The type of the value, such as typeof(int) or typeof(GameObject). Setting it sets the
		/// data type that goes with it.
		/// </summary>
		public Type type
		{
			get
			{
				EnsureType();
				if (_type == null || _type.FullName != _typeName)
					_type = RuntimeReflection.GetType(_typeName) ?? GetDefaultType();
				return _type;
			}
			set
			{
				Changing();
				_type = value ?? GetDefaultType();
				_typeName = _type.FullName;
				_dataType = _type.ToDataType();
			}
		}

		public DataType dataType { get { EnsureType(); return _dataType; } }

		public string typeName
		{
			get { return dataType == DataType.Object || dataType == DataType.Enum ? type.GetNiceName() : dataType.ToString(); }
		}

		/// <summary>
		/// The type of a variable whose type was never set.
		/// </summary>
		public virtual Type GetDefaultType()
		{
			return typeof(string);
		}

		private void EnsureType()
		{
			if (string.IsNullOrEmpty(_typeName))
			{
				Type t = GetDefaultType();
				_typeName = t.FullName;
				_dataType = t.ToDataType();
			}
		}

		#endregion

		#region Flags

		public virtual bool isReadOnly { get { return _readOnly; } }

		protected void MakeReadOnly()
		{
			_readOnly = true;
		}

		public bool isPrivate { get { return _isPrivate; } }

		public bool isIndirect { get { return _isIndirect; } }

		/// <summary>
		/// The Variable that an indirect variable stands for, or null.
		/// </summary>
		public Variable indirection { get { return _isIndirect ? _objectValue as Variable : null; } }

		/// <summary>
		/// From now on the object value is the Variable that this one stands for.
		/// </summary>
		public void MakeIndirect()
		{
			_isIndirect = true;
		}

		public Type indirectType
		{
			get { return RuntimeReflection.GetType(_indirectTypeName); }
			set { _indirectTypeName = value != null ? value.FullName : null; }
		}

		public DataType indirectDataType
		{
			get { return _indirectDataType; }
			set { _indirectDataType = value; }
		}

		#endregion

		#region Values

		public virtual string stringValue { get { return (string)Get(DataType.String); } set { Assign(value); } }

		public virtual string tagValue { get { return (string)Get(DataType.Tag); } set { Assign(value); } }

		public virtual int intValue { get { return (int)Get(DataType.Integer); } set { Assign(value); } }

		public virtual int layerValue { get { return (int)Get(DataType.Layer); } set { Assign(value); } }

		public virtual float floatValue { get { return (float)Get(DataType.Float); } set { Assign(value); } }

		public virtual bool boolValue { get { return (bool)Get(DataType.Boolean); } set { Assign(value); } }

		public virtual bool toggleValue { get { return (bool)Get(DataType.Toggle); } set { Assign(value); } }

		public virtual Vector2 vector2Value { get { return (Vector2)Get(DataType.Vector2); } set { Assign(value); } }

		public virtual Vector3 vector3Value { get { return (Vector3)Get(DataType.Vector3); } set { Assign(value); } }

		public virtual Vector4 vector4Value { get { return (Vector4)Get(DataType.Vector4); } set { Assign(value); } }

		public virtual Rect rectValue { get { return (Rect)Get(DataType.Rect); } set { Assign(value); } }

		public virtual Color colorValue { get { return (Color)Get(DataType.Color); } set { Assign(value); } }

		public virtual Quaternion quaternionValue { get { return (Quaternion)Get(DataType.Quaternion); } set { Assign(value); } }

		public virtual Bounds boundsValue { get { return (Bounds)Get(DataType.Bounds); } set { Assign(value); } }

		public virtual AnimationCurve animationCurveValue { get { return (AnimationCurve)Get(DataType.AnimationCurve); } set { Assign(value); } }

		/// <summary>
		/// Setting the object value of an indirect variable sets the Variable it stands for.
		/// </summary>
		public virtual Object objectValue
		{
			get { return (Object)Get(DataType.Object); }
			set
			{
				if (!_isIndirect)
					Assign(value);
				else if (_objectValue != value)
				{
					_objectValue = value;
					DispatchChangeEvent();
				}
			}
		}

		/// <summary>
		/// The value as a member of the variable's enum type; null when the variable is not an
		/// Enum.
		/// </summary>
		public virtual Enum enumValue
		{
			get
			{
				Variable s = source;
				if (s != this)
					return s != null ? s.enumValue : null;
				return dataType == DataType.Enum && type.IsEnum ? (Enum)Enum.ToObject(type, _intValue) : null;
			}
			set { Assign(value); }
		}

		public bool IsNumeric()
		{
			Variable s = source;
			return s != null && (s.dataType == DataType.Integer || s.dataType == DataType.Float);
		}

		/// <summary>
		/// The value boxed as its type, through the typed property of the variable's kind.
		/// </summary>
		public object ToSystemObject()
		{
			Variable s = source;
			if (s != this)
				return s != null ? s.ToSystemObject() : null;
			switch (dataType)
			{
				case DataType.String: return stringValue;
				case DataType.Tag: return tagValue;
				case DataType.Integer: return intValue;
				case DataType.Layer: return layerValue;
				case DataType.Float: return floatValue;
				case DataType.Boolean: return boolValue;
				case DataType.Toggle: return toggleValue;
				case DataType.Vector2: return vector2Value;
				case DataType.Vector3: return vector3Value;
				case DataType.Vector4: return vector4Value;
				case DataType.Rect: return rectValue;
				case DataType.Color: return colorValue;
				case DataType.Enum: return enumValue;
				case DataType.Quaternion: return quaternionValue;
				case DataType.Bounds: return boundsValue;
				case DataType.AnimationCurve: return animationCurveValue;
				default: return objectValue;
			}
		}

		public string GetValueAsJSON()
		{
			return ToJSON(ToSystemObject());
		}

		/// <summary>
		/// Back to the value (and type) that the variable had when it was loaded.
		/// </summary>
		public void ResetValue()
		{
			if (_initial != null)
				Assign(_initial[2], RuntimeReflection.GetType((string)_initial[0]) ?? GetDefaultType(), (DataType)_initial[1]);
		}

		/// <summary>
		/// Stores the value, converted to the variable's kind, or to the new type's when one is
		/// given; raises a change event when the value or the type changed.
		/// </summary>
		internal void Assign(object value, Type newType = null, DataType newDataType = DataType.String)
		{
			Variable s = source;
			if (s != this)
			{
				if (s != null)
					s.Assign(value, newType, newDataType);
				return;
			}
			Changing();
			DataType oldDataType = dataType;
			string oldTypeName = _typeName;
			object old = raw;
			if (newType != null)
			{
				_type = newType;
				_typeName = newType.FullName;
				_dataType = newDataType;
			}
			raw = value;
			if (_dataType != oldDataType || _typeName != oldTypeName || !Equals(old, raw))
				DispatchChangeEvent();
		}

		/// <summary>
		/// The variable that holds the values: the target of an indirect variable (null when it has
		/// none), otherwise this one.
		/// </summary>
		private Variable source
		{
			get
			{
				if (!_isIndirect)
					return this;
				Variable target = indirection;
				return target != null && target != this ? target : null;
			}
		}

		/// <summary>
		/// The value converted to the kind: the field itself when the kind is stored in the same
		/// field as the variable's, otherwise the variable's own value converted.
		/// </summary>
		private object Get(DataType kind)
		{
			Variable s = source;
			if (s != this)
				return ConvertTo(s != null ? s.ToSystemObject() : null, kind);
			return ConvertTo(Storage(dataType) == Storage(kind) ? raw : ToSystemObject(), kind);
		}

		private static DataType Storage(DataType kind)
		{
			switch (kind)
			{
				case DataType.Tag: return DataType.String;
				case DataType.Layer: return DataType.Integer;
				case DataType.Toggle: return DataType.Boolean;
				default: return kind;
			}
		}

		/// <summary>
		/// The field of the variable's kind (an Enum keeps its number in the int field).
		/// </summary>
		private object raw
		{
			get
			{
				switch (dataType)
				{
					case DataType.String: case DataType.Tag: return _stringValue ?? "";
					case DataType.Integer: case DataType.Layer: case DataType.Enum: return _intValue;
					case DataType.Float: return _floatValue;
					case DataType.Boolean: case DataType.Toggle: return _boolValue;
					case DataType.Vector2: return _vector2Value;
					case DataType.Vector3: return _vector3Value;
					case DataType.Vector4: return _vector4Value;
					case DataType.Rect: return _rectValue;
					case DataType.Color: return _colorValue;
					case DataType.Quaternion: return _quaternionValue;
					case DataType.Bounds: return _boundsValue;
					case DataType.AnimationCurve: return _animationCurveValue;
					default: return _objectValue;
				}
			}
			set
			{
				object v = ConvertTo(value, dataType);
				switch (dataType)
				{
					case DataType.String: case DataType.Tag: _stringValue = (string)v; break;
					case DataType.Integer: case DataType.Layer: case DataType.Enum: _intValue = (int)v; break;
					case DataType.Float: _floatValue = (float)v; break;
					case DataType.Boolean: case DataType.Toggle: _boolValue = (bool)v; break;
					case DataType.Vector2: _vector2Value = (Vector2)v; break;
					case DataType.Vector3: _vector3Value = (Vector3)v; break;
					case DataType.Vector4: _vector4Value = (Vector4)v; break;
					case DataType.Rect: _rectValue = (Rect)v; break;
					case DataType.Color: _colorValue = (Color)v; break;
					case DataType.Quaternion: _quaternionValue = (Quaternion)v; break;
					case DataType.Bounds: _boundsValue = (Bounds)v; break;
					case DataType.AnimationCurve: _animationCurveValue = (AnimationCurve)v; break;
					default: _objectValue = (Object)v; break;
				}
			}
		}

		/// <summary>
		/// The value at load is the one that ResetValue goes back to.
		/// </summary>
		internal override void _OnLoad()
		{
			_initial = null;
			Changing();
			base._OnLoad();
		}

		/// <summary>
		/// Keeps the value before the first change, for a variable that is never loaded.
		/// </summary>
		private void Changing()
		{
			if (_initial == null)
				_initial = new object[] { _typeName, dataType, raw };
		}

		#endregion

		#region Conversions

		/// <summary>
		/// The value as the kind stores it: a string (an object gives its name), an int (an Enum
		/// gives its number), a float, a bool (a number is true when not 0, an object when not
		/// null), a vector from another vector or a color, or the kind's default.
		/// </summary>
		internal static object ConvertTo(object value, DataType kind)
		{
			switch (kind)
			{
				case DataType.String: case DataType.Tag: return ToText(value);
				case DataType.Integer: case DataType.Layer: case DataType.Enum: return (int)ToNumber(value);
				case DataType.Float: return (float)ToNumber(value);
				case DataType.Boolean: case DataType.Toggle: return ToBool(value);
				case DataType.Vector2: { Vector4 v = ToVector(value); return new Vector2(v.x, v.y); }
				case DataType.Vector3: { Vector4 v = ToVector(value); return new Vector3(v.x, v.y, v.z); }
				case DataType.Vector4: return ToVector(value);
				case DataType.Rect: return value is Rect ? value : new Rect(0, 0, 0, 0);
				case DataType.Color: return value is Color ? value : value is Vector4 ? (Color)(Vector4)value : Color.black;
				case DataType.Quaternion: return value is Quaternion ? value : Quaternion.identity;
				case DataType.Bounds: return value is Bounds ? value : new Bounds(Vector3.zero, Vector3.zero);
				case DataType.AnimationCurve: return value as AnimationCurve;
				default: return value as Object;
			}
		}

		private static string ToText(object value)
		{
			if (value == null)
				return "";
			if (value is string)
				return (string)value;
			if (value is Object)
				return (Object)value != null ? ((Object)value).name : "";
			if (value is IFormattable)
				return ((IFormattable)value).ToString(null, CultureInfo.InvariantCulture);
			return value.ToString();
		}

		private static double ToNumber(object value)
		{
			if (value is bool)
				return (bool)value ? 1 : 0;
			if (value is string)
			{
				double d;
				bool b;
				if (double.TryParse((string)value, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
					return d;
				return bool.TryParse((string)value, out b) && b ? 1 : 0;
			}
			if (value is Enum)
				return System.Convert.ToInt64(value);
			if (value is IConvertible)
				return System.Convert.ToDouble(value, CultureInfo.InvariantCulture);
			return 0;
		}

		private static bool ToBool(object value)
		{
			bool b;
			if (value is bool)
				return (bool)value;
			if (value is Object)
				return (Object)value != null;
			if (value is string && bool.TryParse((string)value, out b))
				return b;
			return ToNumber(value) != 0;
		}

		private static Vector4 ToVector(object value)
		{
			if (value is Vector2) return (Vector2)value;
			if (value is Vector3) return (Vector3)value;
			if (value is Vector4) return (Vector4)value;
			if (value is Color) return (Color)value;
			return Vector4.zero;
		}

		/// <summary>
		/// JSON for a value: a string or an object's name quoted, numbers and booleans bare, vectors,
		/// rects, colors and quaternions as objects of their fields.
		/// </summary>
		internal static string ToJSON(object value)
		{
			if (value == null || value is Object && (Object)value == null)
				return "null";
			if (value is bool)
				return (bool)value ? "true" : "false";
			if (value is int || value is float)
				return ToText(value);
			if (value is Vector2) { var v = (Vector2)value; return JSONObject("x", v.x, "y", v.y); }
			if (value is Vector3) { var v = (Vector3)value; return JSONObject("x", v.x, "y", v.y, "z", v.z); }
			if (value is Vector4) { var v = (Vector4)value; return JSONObject("x", v.x, "y", v.y, "z", v.z, "w", v.w); }
			if (value is Quaternion) { var q = (Quaternion)value; return JSONObject("x", q.x, "y", q.y, "z", q.z, "w", q.w); }
			if (value is Rect) { var r = (Rect)value; return JSONObject("x", r.x, "y", r.y, "width", r.width, "height", r.height); }
			if (value is Color) { var c = (Color)value; return JSONObject("r", c.r, "g", c.g, "b", c.b, "a", c.a); }
			if (value is Bounds) { var b = (Bounds)value; return JSONObject("center", b.center, "size", b.size); }
			var json = new StringBuilder("\"");
			foreach (char ch in ToText(value))
			{
				if (ch == '"' || ch == '\\')
					json.Append('\\').Append(ch);
				else if (ch < ' ')
					json.Append("\\u").Append(((int)ch).ToString("x4"));
				else
					json.Append(ch);
			}
			return json.Append('"').ToString();
		}

		private static string JSONObject(params object[] namesAndValues)
		{
			var json = new StringBuilder("{");
			for (int i = 0; i < namesAndValues.Length; i += 2)
				json.Append(i > 0 ? ", \"" : "\"").Append(namesAndValues[i]).Append("\": ").Append(ToJSON(namesAndValues[i + 1]));
			return json.Append("}").ToString();
		}

		#endregion

		#region Change events

		public virtual void AddListener(IEventListener listener, Type eventType)
		{
			if (eventType == typeof(VariableChangeEvent))
				_changeListeners.AddOnlyOnce(listener as Object);
		}

		public virtual void AddListener(IEventListener listener)
		{
			AddListener(listener, typeof(VariableChangeEvent));
		}

		public virtual void RemoveListener(IEventListener listener, Type eventType)
		{
			if (eventType == typeof(VariableChangeEvent))
				_changeListeners.Remove(listener as Object);
		}

		public virtual void RemoveListener(IEventListener listener)
		{
			RemoveListener(listener, typeof(VariableChangeEvent));
		}

		public virtual void DispatchChangeEvent()
		{
			var e = new VariableChangeEvent();
			e.variable = this;
			DispatchEvent(e);
		}

		/// <summary>
		/// Sends the event to the change listeners; destroyed listeners are dropped.
		/// </summary>
		protected void DispatchEvent(GFEvent e)
		{
			_changeListeners.RemoveAll(listener => listener == null);
			foreach (Object listener in _changeListeners.ToArray())
				e.DispatchTo(listener as IEventListener);
		}

		#endregion
	}
}

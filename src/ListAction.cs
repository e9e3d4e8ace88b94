/*
 * Abstract bases for actions that work on a List component, layered so subclasses take only what
 * they need: the list itself, an integer index, a typed item value, and an output Variable for
 * functions that return a result. Each input is stored twice, as an inline serialized value and as
 * an optional Variable. The public getter resolves it by passing the inline value to that
 * Variable's GetValue. The Function variants only add a serialized output Variable and do not
 * write to it here.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameFlow {
	public abstract class ListAction : Action {
		[SerializeField]
		private List	 _list;
		[SerializeField]
		private Variable _listVar;
	
		public List list { get { return _listVar.GetValue( _list ) as List; } }
	
		/// <summary>
		/// On reset, the inline list is pointed at the List component on the same GameObject, so a
		/// new action targets its own object's list by default.
		/// </summary>
		protected override void OnReset()
		{
			_list = gameObject.GetComponent<List>();
		}
		
		/// <summary>
		/// Protected alias for the list property; each call resolves the list again through
		/// _listVar instead of caching it.
		/// </summary>
		protected List GetList()
		{
			return list;
		}
	}

	public abstract class ListFunction : ListAction {
		[SerializeField]
		protected Variable _output;
		
		public Variable output { get { return _output; } }
	}

	public abstract class ListIndexAction : ListAction {
		[SerializeField]
		private int		_index;
		[SerializeField]
		private Variable _indexVar;
	
		public int index { get { return _indexVar.GetValue( _index ); } }
		
		protected int GetIndex()
		{
			return index;
		}
	}

	public abstract class ListIndexFunction : ListIndexAction {
		[SerializeField]
		protected Variable _output;
		
		public Variable output { get { return _output; } }
	}
	
	/// <summary>
	/// Holds one inline field per supported item type. A subclass reads only the getter that
	/// matches the list's data type, and every getter resolves through the single shared _valueVar.
	/// </summary>
	public abstract class ListItemAction : ListAction {
		[SerializeField]
		private string			_stringValue;
		[SerializeField]
		private int				_intValue;
		[SerializeField]
		private float			_floatValue;
		[SerializeField]
		private bool			_boolValue;
		[SerializeField]
		private Vector2			_vector2Value;
		[SerializeField]
		private Vector3			_vector3Value;
		[SerializeField]
		private Vector4			_vector4Value;
		[SerializeField]
		private Rect			_rectValue;
		[SerializeField]
		private Color			_colorValue;
		[SerializeField]
		private UnityEngine.Object _objectValue;
		[SerializeField]
		private int				_enumIntValue;
		[SerializeField]
		private AnimationCurve  _animationCurveValue;
		[SerializeField]
		private Bounds          _boundsValue;
		[SerializeField]
		private Quaternion      _quaternionValue;
		
		[SerializeField]
		private Variable	_valueVar;

		public string		stringValue		{ get { return _valueVar.GetValue( _stringValue ); } }
		public int			intValue		{ get { return _valueVar.GetValue( _intValue ); } }
		public float		floatValue		{ get { return _valueVar.GetValue( _floatValue ); } }
		public bool			boolValue		{ get { return _valueVar.GetValue( _boolValue ); } }
		public Vector2		vector2Value	{ get { return _valueVar.GetValue( _vector2Value ); } }
		public Vector3		vector3Value	{ get { return _valueVar.GetValue( _vector3Value ); } }
		public Vector4		vector4Value	{ get { return _valueVar.GetValue( _vector4Value ); } }
		public Rect			rectValue		{ get { return _valueVar.GetValue( _rectValue ); } }
		public Color		colorValue		{ get { return _valueVar.GetValue( _colorValue ); } }
		public UnityEngine.Object objectValue		{ get { return _valueVar.GetValue( _objectValue ); } }
		/// <summary>
		/// Enum items are kept as their integer value, not as an Enum.
		/// </summary>
		public int			enumIntValue	{ get { return _valueVar.GetValue( _enumIntValue ); } }
		public AnimationCurve animationCurveValue { get { return _valueVar.GetValue( _animationCurveValue ); } }
		public Bounds       boundsValue     { get { return _valueVar.GetValue( _boundsValue ); } }
		public Quaternion   quaternionValue { get { return _valueVar.GetValue( _quaternionValue ); } }
		
		public Variable valueVar { get { return _valueVar; } }
	}

	public abstract class ListItemFunction : ListItemAction {
		[SerializeField]
		protected Variable _output;
		
		public Variable output { get { return _output; } }
	}	
	
	/// <summary>
	/// Same index handling as ListIndexAction, repeated here because this class derives from
	/// ListItemAction instead.
	/// </summary>
	public abstract class ListItemIndexAction : ListItemAction {
		[SerializeField]
		private int		_index;
		[SerializeField]
		private Variable _indexVar;
	
		public int index { get { return _indexVar.GetValue( _index ); } }
		
		protected int GetIndex()
		{
			return index;
		}
	}

	public abstract class ListItemIndexFunction : ListItemIndexAction {
		[SerializeField]
		protected Variable _output;
		
		public Variable output { get { return _output; } }
	}
	
	
}

using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace GameFlow
{
	/// <summary>
	/// A Variable holding a list of items of its type (dataType is the kind of the items). Items
	/// are converted to that kind when added, and to the kind asked for when read. Readers give
	/// the kind's default for an index out of range, and RemoveValueAt and SwapValues ignore it.
	/// </summary>
	[Help("en", "Definition of a list of items of one type.")]
	[Help("es", "Definición de una lista de elementos de un tipo.")]
	[AddComponentMenu("")]
	public class List : Variable
	{
		public const int BASE_INDEX = 0;

		[SerializeField] private List _proxy;
		[SerializeField] private List<string> _stringValues = new List<string>();
		[SerializeField] private List<int> _intValues = new List<int>();
		[SerializeField] private List<float> _floatValues = new List<float>();
		[SerializeField] private List<bool> _boolValues = new List<bool>();
		[SerializeField] private List<Vector2> _vector2Values = new List<Vector2>();
		[SerializeField] private List<Vector3> _vector3Values = new List<Vector3>();
		[SerializeField] private List<Vector4> _vector4Values = new List<Vector4>();
		[SerializeField] private List<Rect> _rectValues = new List<Rect>();
		[SerializeField] private List<Color> _colorValues = new List<Color>();
		[SerializeField] private List<Object> _objectValues = new List<Object>();
		[SerializeField] private List<AnimationCurve> _animationCurveValues = new List<AnimationCurve>();
		[SerializeField] private List<Bounds> _boundsValues = new List<Bounds>();
		[SerializeField] private List<Quaternion> _quaternionValues = new List<Quaternion>();

		/// <summary>
		/// A list with a proxy reads and writes the items of the proxy instead of its own.
		/// </summary>
		public List proxy
		{
			get { return _proxy; }
			set { _proxy = value; }
		}

		public override Type GetDefaultType()
		{
			return typeof(GameObject);
		}

		public int Count { get { return items.Count; } }

		public int NonNullObjectCount
		{
			get
			{
				int count = 0;
				for (int i = 0; i < Count; i++)
					if (GetObjectAt(i) != null) count++;
				return count;
			}
		}

		public bool IsIndexValid(int index)
		{
			return index >= BASE_INDEX && index < Count;
		}

		#region Changes

		/// <summary>
		/// Adds an item with the default value of the list's kind.
		/// </summary>
		public void AddItem()
		{
			AddValue(null);
		}

		public void AddValue(object value)
		{
			InsertValueAt(value, Count);
		}

		/// <summary>
		/// An index out of range is clamped, so the item goes first or last.
		/// </summary>
		public void InsertValueAt(object value, int index)
		{
			items.Insert(Math.Min(Math.Max(index, BASE_INDEX), Count), ConvertTo(value, owner.dataType));
		}

		public void RemoveValueAt(int index)
		{
			if (IsIndexValid(index))
				items.RemoveAt(index);
		}

		/// <summary>
		/// Removes the first item equal to the value, or every one.
		/// </summary>
		public void Remove(object value, bool removeAll)
		{
			object item = ConvertTo(value, owner.dataType);
			for (int i = items.IndexOf(item); i >= 0; i = removeAll ? items.IndexOf(item) : -1)
				items.RemoveAt(i);
		}

		public void Clear()
		{
			items.Clear();
		}

		/// <summary>
		/// Removes the null (or destroyed) objects of an Object list.
		/// </summary>
		[Obsolete]
		public void ClearNulls()
		{
			var objects = items as List<Object>;
			if (objects != null)
				objects.RemoveAll(item => item == null);
		}

		public void SwapValues(int index1, int index2)
		{
			if (IsIndexValid(index1) && IsIndexValid(index2))
			{
				object item = items[index1];
				items[index1] = items[index2];
				items[index2] = item;
			}
		}

		/// <summary>
		/// Adds the GameObject and its descendants, parents first; onlyActive leaves out the
		/// objects inactive in the hierarchy, excludeRoot the GameObject itself.
		/// </summary>
		public void AddGameObjectHierarchy(GameObject root, bool onlyActive, bool excludeRoot)
		{
			if (root == null || onlyActive && !root.activeInHierarchy)
				return;
			if (!excludeRoot)
				AddValue(root);
			Transform transform = root.transform;
			for (int i = 0; i < transform.childCount; i++)
				AddGameObjectHierarchy(transform.GetChild(i).gameObject, onlyActive, false);
		}

		#endregion

		#region Lookups

		public bool Contains(object value)
		{
			return IndexOf(value) >= 0;
		}

		/// <summary>
		/// The index of the first item equal to the value, or -1.
		/// </summary>
		public int IndexOf(object value)
		{
			return items.IndexOf(ConvertTo(value, owner.dataType));
		}

		/// <summary>
		/// The index of the first item from the index on that is a non-null object, or -1.
		/// </summary>
		public int IndexOfNextNonNullObjectFrom(int index)
		{
			for (int i = Math.Max(index, BASE_INDEX); i < Count; i++)
				if (GetObjectAt(i) != null) return i;
			return -1;
		}

		public string GetStringAt(int index) { return (string)ConvertTo(ItemAt(index), DataType.String); }

		public int GetIntAt(int index) { return (int)ConvertTo(ItemAt(index), DataType.Integer); }

		public float GetFloatAt(int index) { return (float)ConvertTo(ItemAt(index), DataType.Float); }

		public bool GetBoolAt(int index) { return (bool)ConvertTo(ItemAt(index), DataType.Boolean); }

		public Vector2 GetVector2At(int index) { return (Vector2)ConvertTo(ItemAt(index), DataType.Vector2); }

		public Vector3 GetVector3At(int index) { return (Vector3)ConvertTo(ItemAt(index), DataType.Vector3); }

		public Rect GetRectAt(int index) { return (Rect)ConvertTo(ItemAt(index), DataType.Rect); }

		public Color GetColorAt(int index) { return (Color)ConvertTo(ItemAt(index), DataType.Color); }

		public Object GetObjectAt(int index) { return ItemAt(index) as Object; }

		/// <summary>
		/// The item as a member of the list's enum type; null when the list is not of an enum.
		/// </summary>
		public Enum GetEnumAt(int index)
		{
			Type enumType = owner.type;
			return enumType.IsEnum ? (Enum)Enum.ToObject(enumType, GetIntAt(index)) : null;
		}

		/// <summary>
		/// The item when it is a Variable, else null.
		/// </summary>
		public Variable GetVariableAt(int index) { return GetObjectAt(index) as Variable; }

		public string GetJSONValueAt(int index)
		{
			return ToJSON(owner.dataType == DataType.Enum ? GetEnumAt(index) : ItemAt(index));
		}

		#endregion

		/// <summary>
		/// The list whose items are used: the proxy's when there is one.
		/// </summary>
		private List owner { get { return _proxy != null && _proxy != this ? _proxy.owner : this; } }

		private IList items { get { return owner.store; } }

		private object ItemAt(int index)
		{
			return IsIndexValid(index) ? items[index] : null;
		}

		/// <summary>
		/// The items of the list's kind (Tag items are kept with the strings, Layer and Enum ones
		/// with the ints, Toggle ones with the bools).
		/// </summary>
		private IList store
		{
			get
			{
				switch (dataType)
				{
					case DataType.String: case DataType.Tag: return _stringValues;
					case DataType.Integer: case DataType.Layer: case DataType.Enum: return _intValues;
					case DataType.Float: return _floatValues;
					case DataType.Boolean: case DataType.Toggle: return _boolValues;
					case DataType.Vector2: return _vector2Values;
					case DataType.Vector3: return _vector3Values;
					case DataType.Vector4: return _vector4Values;
					case DataType.Rect: return _rectValues;
					case DataType.Color: return _colorValues;
					case DataType.AnimationCurve: return _animationCurveValues;
					case DataType.Bounds: return _boundsValues;
					case DataType.Quaternion: return _quaternionValues;
					default: return _objectValues;
				}
			}
		}
	}
}

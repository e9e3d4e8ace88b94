/*
 * Compares the item count of a List block with an integer. The list and the number are each
 * fetched by passing the serialized value to the paired Variable field. OnEvaluate fetches the
 * list and returns false when there is none, then applies the selected Comparison to Count. The
 * intValue property exposes the same number for outside callers.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Evaluates the count of items of the specified list.")]
	[Help("es", "Evalúa el número de elementos de la lista especificada.")]
	[AddComponentMenu("")]
	public sealed class ItemCountCondition: Condition
	{
		//------------------------------------------------
		//		[ENUM]
		//------------------------------------------------
		
		#region Enum
		
		public enum Comparison
		{
			IsEqualTo,
			IsNotEqualTo,
			IsGreaterThan,
			IsGreaterThanOrEqualTo,
			IsLessThan,
			IsLessThanOrEqualTo
		}
		
		#endregion
		
		//------------------------------------------------
		//		[SERIALIZED MEMBERS]
		//------------------------------------------------

		#region Serialized members

		[SerializeField] List _list;
		/// <summary>
		/// The list that OnEvaluate counts is fetched through this Variable, with _list passed in.
		/// </summary>
		[SerializeField] Variable _listVar;
		[SerializeField] Comparison _comparison;
		[SerializeField] int _intValue;
		[SerializeField] Variable _valueVar;
		
		#endregion

		//------------------------------------------------
		//		[PROPERTIES]
		//------------------------------------------------

		#region Properties
		
		public int intValue { get { return _valueVar.GetValue(_intValue); }
		}
		/// <summary>
		/// Exposes the Variable behind the compared number so other code can inspect it.
		/// </summary>
		public Variable valueVar { get { return _valueVar; } }

		#endregion

		//------------------------------------------------
		//		[OVERRIDES]
		//------------------------------------------------

		#region Overrides

		/// <summary>
		/// Evaluate this instance.
		/// </summary>
		protected override bool OnEvaluate()
		{
			List list = _listVar.GetValue<List>(_list);
			// A missing list gives false for every comparison, including IsNotEqualTo.
			if(list == null)
				return false;
			// Example: a list of 3 items with IsGreaterThanOrEqualTo 3 returns true, and with
			// IsLessThan 3 returns false.
			int i = _valueVar.GetValue(_intValue);
			switch(_comparison)
			{
				case Comparison.IsEqualTo: return list.Count == i;
				case Comparison.IsNotEqualTo: return list.Count != i;
				case Comparison.IsGreaterThan: return list.Count > i;
				case Comparison.IsGreaterThanOrEqualTo: return list.Count >= i;
				case Comparison.IsLessThan: return list.Count < i;
				case Comparison.IsLessThanOrEqualTo: return list.Count <= i;
				default: return false;
			}
		}

		#endregion
	}
}

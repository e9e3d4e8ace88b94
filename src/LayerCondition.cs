/*
 * Checks whether a GameObject's layer index equals, or differs from, a given layer. The object and
 * the layer are each fetched by passing the serialized value to the paired Variable field.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Evaluates the Layer of the specified GameObject.")]
	[Help("es", "Evalúa la capa del GameObject especificado.")]
	[AddComponentMenu("")]
	public sealed class LayerCondition: Condition
	{
		//------------------------------------------------
		//		[ENUM]
		//------------------------------------------------
		
		#region Enum
		
		public enum Comparison
		{
			IsEqualTo,
			IsNotEqualTo
		}
		
		#endregion
		
		//------------------------------------------------
		//		[SERIALIZED MEMBERS]
		//------------------------------------------------
		
		#region Serialized members
		
		[SerializeField] GameObject _gameObject;
		[SerializeField] Variable _gameObjectVar;
		[SerializeField] Comparison _comparison;
		/// <summary>
		/// A layer index from 0 to 31, compared directly with GameObject.layer and not used as a
		/// bitmask.
		/// </summary>
		[SerializeField] int _layer;
		[SerializeField] Variable _layerVar;
		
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
			GameObject go = _gameObjectVar.GetValue<GameObject>(_gameObject);
			// A missing object gives false for both comparisons.
			if(go == null) return false;
			switch(_comparison)
			{
				// Example: an object on layer 8 compared with 8 returns true for IsEqualTo and
				// false for IsNotEqualTo.
				case Comparison.IsEqualTo: return go.layer == _layerVar.GetValue(_layer);
				case Comparison.IsNotEqualTo: return go.layer != _layerVar.GetValue(_layer);
				default: return false;
			}
		}

		#endregion
	}
}

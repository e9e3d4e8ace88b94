/*
 * Tests one property of a GameObject: active state, identity against the owner of this component,
 * tag, layer index, or equality with a second object. The target and each operand are fetched by
 * passing the serialized value to the paired Variable field. Only the operand that the selected
 * Comparison needs is read.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Evaluates properties of the specified GameObject.")]
	[Help("es", "Evalúa propiedades del GameObject especificado.")]
	[AddComponentMenu("")]
	public sealed class GameObjectCondition: Condition
	{
		//------------------------------------------------
		//		[ENUM]
		//------------------------------------------------
		
		#region Enum

		public enum Comparison
		{
			IsActive,
			IsNotActive,
			IsThis,
			IsNotThis,
			IsTaggedAs,
			IsNotTaggedAs,
			IsInLayer,
			IsNotInLayer,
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
		[SerializeField] int _layer;
		[SerializeField] Variable _layerVar;
		/// <summary>
		/// Starts as the built-in Unity tag name, so a fresh IsTaggedAs check matches untagged
		/// objects.
		/// </summary>
		[SerializeField] string _tag = "Untagged";
		[SerializeField] Variable _tagVar;
		[SerializeField] GameObject _other;
		[SerializeField] Variable _otherVar;
		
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
			// A missing target gives false for every comparison, the negated ones included.
			if(go == null)
				return false;
			switch(_comparison)
			{
				// activeInHierarchy is false whenever a parent is inactive, even if the object's
				// own active flag is set.
				case Comparison.IsActive: return go.activeInHierarchy;
				case Comparison.IsNotActive: return !go.activeInHierarchy;
				// gameObject here is the GameObject carrying this condition component.
				case Comparison.IsThis: return go == gameObject;
				case Comparison.IsNotThis: return go != gameObject;
				// string.Equals is an exact, case-sensitive match, so "player" does not match
				// "Player".
				case Comparison.IsTaggedAs: return go.tag.Equals(_tagVar.GetValue(_tag));
				case Comparison.IsNotTaggedAs: return !go.tag.Equals(_tagVar.GetValue(_tag));
				case Comparison.IsInLayer: return go.layer == _layerVar.GetValue(_layer);
				case Comparison.IsNotInLayer: return go.layer != _layerVar.GetValue(_layer);
				// The as cast turns any value that is not a GameObject into null before the Equals
				// call.
				case Comparison.IsEqualTo: return go.Equals(_otherVar.GetValue(_other) as GameObject);
				case Comparison.IsNotEqualTo: return !go.Equals(_otherVar.GetValue(_other) as GameObject);
				default: return false;
			}
		}

		#endregion
	}
}

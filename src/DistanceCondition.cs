/*
 * Measures the straight-line distance between two references and compares it with a number. Each
 * reference is either a Transform, whose world position is read, or a Vector3 point, picked by its
 * ReferenceType field. Every input is fetched by passing the serialized value to the getter of its
 * paired Variable field. OnEvaluate resolves reference one, then reference two, takes
 * Vector3.Distance and applies the selected Comparison to the result.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Evaluates the distance between two points / objects.")]
	[Help("es", "Evalúa la distancia entre dos puntos / objetos.")]
	[AddComponentMenu("")]
	public sealed class DistanceCondition: Condition
	{
		//------------------------------------------------
		//		[SERIALIZED MEMBERS]
		//------------------------------------------------
		
		#region Serialized members

		[SerializeField] ReferenceType _type1;
		/// <summary>
		/// _t1 and _t1Var are read only when _type1 is Transform, and _p1 and _p1Var only when it
		/// is Point.
		/// </summary>
		[SerializeField] Transform _t1;
		[SerializeField] Variable _t1Var;
		[SerializeField] Vector3 _p1;
		[SerializeField] Variable _p1Var;
		/// <summary>
		/// The second reference mirrors the first and is chosen independently, so a Transform can
		/// be measured against a fixed point.
		/// </summary>
		[SerializeField] ReferenceType _type2;
		[SerializeField] Transform _t2;
		[SerializeField] Variable _t2Var;
		[SerializeField] Vector3 _p2;
		[SerializeField] Variable _p2Var;
		[SerializeField] float _floatValue;
		[SerializeField] Variable _floatValueVar;
		[SerializeField] Comparison _comparison;
		
		#endregion
		
		//------------------------------------------------
		//		[ENUM]
		//------------------------------------------------
		
		#region Enum
		
		public enum ReferenceType
		{
			Transform,
			Point
		}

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
		//		[OVERRIDES]
		//------------------------------------------------

		#region Overrides

		/// <summary>
		/// Evaluate this instance.
		/// </summary>
		protected override bool OnEvaluate()
		{
			// Reference #1
			Vector3 v1 = Vector3.zero;
			switch(_type1)
			{
				case ReferenceType.Transform:
					Transform t1 = _t1Var.GetComponent<Transform>(_t1);
					// A missing Transform ends the evaluation with false before any comparison, so
					// even IsNotEqualTo reports false in that case.
					if(t1 == null) return false;
					v1 = t1.position;
					break;
					
				case ReferenceType.Point:
					// v1 starts at Vector3.zero, so a _type1 outside both cases measures from the
					// world origin.
					v1 = _p1Var.GetValue(_p1);
					break;
			}

			// Reference #2
			Vector3 v2 = Vector3.zero;
			switch(_type2)
			{
				case ReferenceType.Transform:
					Transform t2 = _t2Var.GetComponent<Transform>(_t2);
					if(t2 == null) return false;
					v2 = t2.position;
					break;
					
				case ReferenceType.Point:
					v2 = _p2Var.GetValue(_p2);
					break;
			}
			
			// Example: positions (0,0,0) and (3,4,0) give d = 5, so IsLessThan with 6 returns true
			// and IsGreaterThan with 5 returns false.
			float d = Vector3.Distance(v1, v2);
			float floatValue = _floatValueVar.GetValue(_floatValue);
			switch(_comparison)
			{
				// Equality uses Mathf.Approximately rather than ==, so a distance such as
				// 4.9999995 still counts as equal to 5.
				case Comparison.IsEqualTo: return Mathf.Approximately(d, floatValue);
				case Comparison.IsNotEqualTo: return !Mathf.Approximately(d, floatValue);
				case Comparison.IsGreaterThan: return d > floatValue;
				case Comparison.IsGreaterThanOrEqualTo: return d >= floatValue;
				case Comparison.IsLessThan: return d < floatValue;
				case Comparison.IsLessThanOrEqualTo: return d <= floatValue;
				default: return false;
			}
		}

		#endregion
	}
}

/*
 * Computes the length of a Vector2, Vector3, Vector4 or Force and compares it with a number. The
 * source is chosen by _targetType, and each value is fetched by passing the serialized value to
 * the paired Variable field. OnEvaluate computes the magnitude first, then fetches the threshold
 * and applies the selected Comparison. Equality is checked with Mathf.Approximately.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Evaluates the magnitude of a specified vector or Force.")]
	[Help("es", "Evalúa la magnitud del vector o fuerza especificada.")]
	[AddComponentMenu("")]
	public sealed class MagnitudeCondition: Condition
	{
		//------------------------------------------------
		//		[ENUM]
		//------------------------------------------------
		
		#region Enum

		public enum TargetType
		{
			Vector2,
			Vector3,
			Vector4,
			Force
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
		//		[SERIALIZED MEMBERS]
		//------------------------------------------------
		
		#region Serialized members
		
		[SerializeField] Vector2 _v2;
		/// <summary>
		/// Each vector and its Variable are read only when _targetType selects that vector type.
		/// </summary>
		[SerializeField] Variable _v2Var;
		[SerializeField] Vector3 _v3;
		[SerializeField] Variable _v3Var;
		[SerializeField] Vector4 _v4;
		[SerializeField] Variable _v4Var;
		[SerializeField] Force _force;
		[SerializeField] Variable _forceVar;
		[SerializeField] float _floatValue;
		[SerializeField] Variable _floatValueVar;
		[SerializeField] Comparison _comparison;
		/// <summary>
		/// New components measure the Vector3 source by default.
		/// </summary>
		[SerializeField] TargetType _targetType = TargetType.Vector3;
		
		#endregion

		//------------------------------------------------
		//		[OVERRIDES]
		//------------------------------------------------
		
		#region Overrides
		
		protected override void OnReset()
		{
		}

		/// <summary>
		/// Evaluate this instance.
		/// </summary>
		protected override bool OnEvaluate()
		{
			// Stays 0 when the Force is missing, so the comparison then runs against zero. For
			// example, IsLessThan 1 returns true.
			float result = 0f;
			switch(_targetType)
			{
				// Example: (3,4) has magnitude 5.
				case TargetType.Vector2: result = _v2Var.GetValue(_v2).magnitude; break;
				case TargetType.Vector3: result = _v3Var.GetValue(_v3).magnitude; break;
				case TargetType.Vector4: result = _v4Var.GetValue(_v4).magnitude; break;
				case TargetType.Force:
					Force f = _forceVar.GetValue<Force>(_force);
					if(f != null)
					{
						result = f.magnitude;
					}
					break;
			}
			float floatValue = _floatValueVar.GetValue(_floatValue);
			switch(_comparison)
			{
				// Mathf.Approximately tolerates float rounding, so a magnitude of 0.99999994
				// equals 1.
				case Comparison.IsEqualTo: return Mathf.Approximately(result, floatValue);
				case Comparison.IsNotEqualTo: return !Mathf.Approximately(result, floatValue);
				case Comparison.IsGreaterThan: return result > floatValue;
				case Comparison.IsGreaterThanOrEqualTo: return result >= floatValue;
				case Comparison.IsLessThan: return result < floatValue;
				case Comparison.IsLessThanOrEqualTo: return result <= floatValue;
				default: return false;
			}
		}

		#endregion
	}
}

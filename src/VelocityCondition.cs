/*
 * Compares the velocity of one physics or navigation component with a reference value. _targetType
 * selects which of seven component kinds to read, each resolved through VariableExt from its
 * Variable field and inline field. The velocity lands in a Vector3 that stays zero when the
 * component is missing. _valueType then either compares the speed with a float, or compares the
 * vector itself with a Vector2 for Rigidbody2D or a Vector3 for every other target.
 */
using System;
using UnityEngine;
using UnityEngine.AI;

namespace GameFlow
{
	/// <summary>
	/// Evaluates the velocity of a specified Rigidbody.
	/// </summary>
	[Help("en", "Evaluates the velocity of a specified Rigidbody.")]
	[Help("es", "Evalúa la velocidad del Rigidbody especificado.")]
	[AddComponentMenu("")]
	public sealed class VelocityCondition : Condition
	{
		/// <summary>
		/// Used only when _valueType is Magnitude, while _vectorComparison serves the Vector mode.
		/// </summary>
		public enum MagnitudeComparison
		{
			IsEqualTo,
			IsNotEqualTo,
			IsGreaterThan,
			IsGreaterThanOrEqualTo,
			IsLessThan,
			IsLessThanOrEqualTo
		}

		public enum TargetType
		{
			Animator,
			Camera,
			CharacterController,
			NavMeshAgent,
			NavMeshObstacle,
			Rigidbody,
			Rigidbody2D
		}

		/// <summary>
		/// Magnitude compares the speed with the float reference, and Vector compares the whole
		/// velocity with _v2Value or _v3Value.
		/// </summary>
		public enum ValueType
		{
			Magnitude,
			Vector
		}

		public enum VectorComparison
		{
			IsEqualTo,
			IsNotEqualTo
		}

		#region Fields

		[SerializeField]
		Animator _animator = null;

		[SerializeField]
		Variable _animatorVar = null;

		[SerializeField]
		Camera _camera = null;

		[SerializeField]
		Variable _cameraVar = null;

		[SerializeField]
		CharacterController _cc = null;

		[SerializeField]
		Variable _ccVar = null;

		[SerializeField]
		NavMeshAgent _nma = null;

		[SerializeField]
		Variable _nmaVar = null;

		[SerializeField]
		NavMeshObstacle _nmo = null;

		[SerializeField]
		Variable _nmoVar = null;

		[SerializeField]
		Rigidbody _rb = null;

		[SerializeField]
		Variable _rbVar = null;

		[SerializeField]
		Rigidbody2D _rb2 = null;

		[SerializeField]
		Variable _rb2Var = null;

		/// <summary>
		/// Defaults to Rigidbody. Only the component fields for the selected type are read.
		/// </summary>
		[SerializeField]
		TargetType _targetType = TargetType.Rigidbody;

		[SerializeField]
		ValueType _valueType = default(ValueType);

		[SerializeField]
		MagnitudeComparison _magnitudeComparison = default(MagnitudeComparison);

		[SerializeField]
		float _floatValue = 0;

		[SerializeField]
		Variable _floatValueVar = null;

		[SerializeField]
		VectorComparison _vectorComparison = default(VectorComparison);

		[SerializeField]
		Vector2 _v2Value = default(Vector2);

		[SerializeField]
		Variable _v2ValueVar = null;

		[SerializeField]
		Vector3 _v3Value = default(Vector3);

		[SerializeField]
		Variable _v3ValueVar = null;

		#endregion Fields

		#region Methods

		protected override bool OnEvaluate()
		{
			// Stays zero when the selected component cannot be resolved, so a missing target
			// behaves like one at rest. For example, IsLessThan 1 then returns true.
			var compareVelocity = Vector3.zero;

			switch (_targetType)
			{
				case TargetType.Animator:
					var animator = VariableExt.GetComponent<Animator>(_animatorVar, _animator);
					if (animator != null)
					{
						compareVelocity = animator.velocity;
					}
					break;
				case TargetType.Camera:
					var camera = VariableExt.GetComponent<Camera>(_cameraVar, _camera);
					if (camera != null)
					{
						compareVelocity = camera.velocity;
					}
					break;
				case TargetType.CharacterController:
					var cc = VariableExt.GetComponent<CharacterController>(_ccVar, _cc);
					if (cc != null)
					{
						compareVelocity = cc.velocity;
					}
					break;
				case TargetType.NavMeshAgent:
					var nma = VariableExt.GetComponent<NavMeshAgent>(_nmaVar, _nma);
					if (nma != null)
					{
						compareVelocity = nma.velocity;
					}
					break;
				case TargetType.NavMeshObstacle:
					var nmo = VariableExt.GetComponent<NavMeshObstacle>(_nmoVar, _nmo);
					if (nmo != null)
					{
						compareVelocity = nmo.velocity;
					}
					break;
				case TargetType.Rigidbody:
					var rb = VariableExt.GetComponent<Rigidbody>(_rbVar, _rb);
					if (rb != null)
					{
						compareVelocity = rb.velocity;
					}
					break;
				case TargetType.Rigidbody2D:
					var rb2 = VariableExt.GetComponent<Rigidbody2D>(_rb2Var, _rb2);
					if (rb2 != null)
					{
						// The 2D velocity widens to a Vector3 with z set to 0.
						compareVelocity = rb2.velocity;
					}
					break;
			}

			switch (_valueType)
			{
				case ValueType.Magnitude:
					// Speed is the vector's length. For example, a velocity of (3, 4, 0) gives 5.
					float magMag = compareVelocity.magnitude;
					float floatValue = VariableExt.GetValue(_floatValueVar, _floatValue);
					switch (_magnitudeComparison)
					{
						case MagnitudeComparison.IsEqualTo:
							// Equality uses Mathf.Approximately, so tiny floating-point
							// differences still count as equal, while the ordering tests are
							// exact.
							return Mathf.Approximately(magMag, floatValue);
						case MagnitudeComparison.IsNotEqualTo:
							return !Mathf.Approximately(magMag, floatValue);
						case MagnitudeComparison.IsGreaterThan:
							return (magMag > floatValue);
						case MagnitudeComparison.IsGreaterThanOrEqualTo:
							return (magMag >= floatValue);
						case MagnitudeComparison.IsLessThan:
							return (magMag < floatValue);
						case MagnitudeComparison.IsLessThanOrEqualTo:
							return (magMag <= floatValue);
					}
					break;
				case ValueType.Vector:
					// Only Rigidbody2D compares against the Vector2 reference, and the cast drops
					// its z of 0.
					if (_targetType == TargetType.Rigidbody2D)
					{
						Vector2 v2 = VariableExt.GetValue(_v2ValueVar, _v2Value);
						switch(_vectorComparison)
						{
							case VectorComparison.IsEqualTo:
								return (v2 == (Vector2)compareVelocity);
							case VectorComparison.IsNotEqualTo:
								return (v2 != (Vector2)compareVelocity);
						}
					}
					else
					{ 
						// Every other target, Animator and Camera included, compares against the
						// Vector3 reference with Unity's small equality tolerance.
						Vector3 v3 = VariableExt.GetValue(_v3ValueVar, _v3Value);
						switch(_vectorComparison)
						{
							case VectorComparison.IsEqualTo:
								return (v3 == compareVelocity);
							case VectorComparison.IsNotEqualTo:
								return (v3 != compareVelocity);
						}
					}
					break;
			}

			// Reached only for enum values outside the cases above.
			return false;
		}

		#endregion Methods
	}
}

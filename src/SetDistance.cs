/*
 * Moves a target along the straight line to an origin so that they end up a given distance apart,
 * or, when relative is set, shifts the target that distance further away. The origin and the
 * target each come from a Transform or from a Vector3 Variable. A Vector3 target is written back
 * into its Variable. Example: origin (0,0,0), target (10,0,0), distance 4 gives (4,0,0); with
 * relative on it gives (14,0,0).
 */
using System;
using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Moves a object so the distance to another object is the distance given.
	/// </summary>
	[Help("en", "Moves a object so the distance to another object is the distance given.")]
	[Help("es", "Mueve un objeto con respecto a otro de forma que estén a la distancia especificada.")]
	[AddComponentMenu("")]
	public sealed class SetDistance : Action
	{
		public enum OriginType
		{
			Vector3,
			Transform,
		}

		public enum TargetType
		{
			Vector3,
			Transform,
		}

		#region Fields - Serialized

		[SerializeField]
		private Transform _target = null;

		[SerializeField]
		private Variable _targetVar = null;

		/// <summary>
		/// Transform mode moves the Transform itself; Vector3 mode reads and writes the position
		/// held in _targetVar.
		/// </summary>
		[SerializeField]
		private TargetType _targetType = TargetType.Transform;

		[SerializeField]
		private Transform _origin = null;

		[SerializeField]
		private Variable _originVar = null;

		[SerializeField]
		private OriginType _originType = OriginType.Transform;

		[SerializeField]
		private float _distance = default(float);

		[SerializeField]
		private Variable _distanceVar = null;

		/// <summary>
		/// When true, distance is added to the current gap instead of replacing it.
		/// </summary>
		[SerializeField]
		private bool _relative = default(bool);

		[SerializeField]
		private Variable _relativeVar = null;

		#endregion

		#region Methods

		protected override void OnReset()
		{
			_target = gameObject.GetComponent<Transform>();
		}

		protected override void OnExecute()
		{
			// Starts at zero so the variable is assigned even when no case below matches.
			Vector3 origin = Vector3.zero; 

			switch (_originType)
			{
				case OriginType.Transform:
					Transform originTrans = _originVar.GetComponent<Transform>(_origin);
					if (originTrans == null)
					{
						return;
					}
					origin = originTrans.position;
					break;
				case OriginType.Vector3:
					// In Vector3 mode only _originVar can supply the origin, so a null variable
					// ends the action.
					if (_originVar == null)
					{
						return;
					}
					origin = _originVar.GetValue(Vector3.zero);
					break;
			}

			float distance = _distanceVar.GetValue(_distance);

			switch (_targetType)
			{
				case TargetType.Transform:
					Transform targetTrans = _targetVar.GetComponent<Transform>(_target);
					if (targetTrans == null)
					{
						return;
					}
					float currentDistance = Vector3.Distance(origin, targetTrans.position);
					// A negative step makes MoveTowards move away from the origin. For example,
					// with a gap of 2 and a distance of 5, the step is -3 and the target ends 5
					// away. Relative mode always steps by -distance.
					float movementDistance = _relativeVar.GetValue(_relative) ? -distance : currentDistance - distance;
					targetTrans.position = Vector3.MoveTowards(targetTrans.position, origin, movementDistance);
					break;
				case TargetType.Vector3:
					// In Vector3 mode the position exists only in _targetVar, so a null variable
					// ends the action.
					if (_targetVar == null)
					{
						return;
					}
					Vector3 targetPos = _targetVar.GetValue(Vector3.zero);
					// currentDistance and movementDistance are declared in the Transform case, and
					// switch sections share one scope, so they are reassigned here instead of
					// being declared again.
					currentDistance = Vector3.Distance(origin, targetPos);
					movementDistance = _relativeVar.GetValue(_relative) ? -distance : currentDistance - distance;
					// The moved position is stored back into the variable, because there is no
					// Transform to move.
					_targetVar.SetValue(Vector3.MoveTowards(targetPos, origin, movementDistance));
					break;
			}
		}

		#endregion
	}
}

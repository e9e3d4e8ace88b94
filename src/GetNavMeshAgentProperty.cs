/*
 * Reads one chosen property of a NavMeshAgent and writes it to the output. The agent is resolved
 * through _sourceVar with _source passed in, and on reset _source defaults to an agent on the same
 * GameObject. The readable values cover movement settings, path state and avoidance settings. When
 * no agent resolves, nothing is written.
 */
using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Gets a property of a NavMeshAgent component.
	/// </summary>
	// English /////////////////////////////////////////////////////////////
	[Help("en", "Gets a property of the specified NavMesh component.")]
	// Spanish /////////////////////////////////////////////////////////////

	[Help("es", "Lee una propiedad del componente NavMesh especificado.")]
	[AddComponentMenu("")]
	public sealed class GetNavMeshAgentProperty : Function
	{
		/// <summary>
		/// The selection is saved as the member's number, so adding members anywhere but the end,
		/// or reordering them, changes what existing blocks read.
		/// </summary>
		public enum Property
		{
			Acceleration,
			AngularSpeed,
			AreaMask,
			AutoBraking,
			AutoRepath,
			AutoTraverseOffMeshLink,
			AvoidancePriority,
			BaseOffset,
			CurrentOffMeshLinkData,
			DesiredVelocity,
			Destination,
			HasPath,
			Height,
			IsOnNavMesh,
			IsOnOffMeshLink,
			IsPathStale,
			NextOffMeshLinkData,
			NextPosition,
			ObstacleAvoidanceType,
			Path,
			PathEndPosition,
			PathPending,
			PathStatus,
			Radius,
			RemainingDistance,
			Speed,
			SteeringTarget,
			StoppingDistance,
			UpdatePosition,
			UpdateRotation,
			Velocity
		}

		/// <summary>
		/// Fully qualified because the agent type lives in the UnityEngine.AI namespace, which this
		/// file does not import.
		/// </summary>
		[SerializeField] private UnityEngine.AI.NavMeshAgent _source;
		[SerializeField] private Variable _sourceVar;
		[SerializeField] private Property _property;

		protected override void OnReset()
		{
			_source = gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>();
		}

		protected override void OnExecute()
		{
			UnityEngine.AI.NavMeshAgent nav = _sourceVar.GetComponent<UnityEngine.AI.NavMeshAgent>(_source);
			if(nav == null)
			{
				return;
			}

			switch(_property)
			{
				case Property.Acceleration:
					_output.SetValue(nav.acceleration);
					break;

				case Property.AngularSpeed:
					_output.SetValue(nav.angularSpeed);
					break;

				case Property.AreaMask:
					// Bit n set means the agent may walk on navigation area n, so 0b101 allows
					// areas 0 and 2.
					_output.SetValue(nav.areaMask);
					break;

				case Property.AutoBraking:
					_output.SetValue(nav.autoBraking);
					break;

				case Property.AutoRepath:
					_output.SetValue(nav.autoRepath);
					break;

				case Property.AutoTraverseOffMeshLink:
					_output.SetValue(nav.autoTraverseOffMeshLink);
					break;

				case Property.AvoidancePriority:
					// Lower numbers are more important during avoidance; Unity keeps the value
					// between 0 and 99.
					_output.SetValue(nav.avoidancePriority);
					break;

				case Property.BaseOffset:
					_output.SetValue(nav.baseOffset);
					break;

				case Property.DesiredVelocity:
					// The velocity the agent wants, including avoidance, rather than the velocity
					// it actually has.
					_output.SetValue(nav.desiredVelocity);
					break;

				case Property.Destination:
					_output.SetValue(nav.destination);
					break;

				case Property.HasPath:
					_output.SetValue(nav.hasPath);
					break;

				case Property.Height:
					_output.SetValue(nav.height);
					break;

				case Property.IsOnNavMesh:
					_output.SetValue(nav.isOnNavMesh);
					break;

				case Property.IsOnOffMeshLink:
					_output.SetValue(nav.isOnOffMeshLink);
					break;

				case Property.IsPathStale:
					_output.SetValue(nav.isPathStale);
					break;

				case Property.NextPosition:
					// The simulated position, which can differ from the transform when
					// updatePosition is false.
					_output.SetValue(nav.nextPosition);
					break;

				case Property.ObstacleAvoidanceType:
					_output.SetValue(nav.obstacleAvoidanceType);
					break;

				case Property.PathEndPosition:
					_output.SetValue(nav.pathEndPosition);
					break;

				case Property.PathPending:
					// True while a requested path is still being computed, so other path values
					// may not reflect it yet.
					_output.SetValue(nav.pathPending);
					break;

				case Property.PathStatus:
					_output.SetValue(nav.pathStatus);
					break;

				case Property.Radius:
					_output.SetValue(nav.radius);
					break;

				case Property.RemainingDistance:
					// Distance along the current path to its end.
					_output.SetValue(nav.remainingDistance);
					break;

				case Property.Speed:
					_output.SetValue(nav.speed);
					break;

				case Property.SteeringTarget:
					_output.SetValue(nav.steeringTarget);
					break;

				case Property.StoppingDistance:
					_output.SetValue(nav.stoppingDistance);
					break;

				case Property.UpdatePosition:
					// Whether the agent writes its simulated position back to the transform.
					_output.SetValue(nav.updatePosition);
					break;

				case Property.UpdateRotation:
					_output.SetValue(nav.updateRotation);
					break;

				case Property.Velocity:
					_output.SetValue(nav.velocity);
					break;
			}
		}
	}
}

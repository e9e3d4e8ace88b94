/*
 * Moves a follower Transform so it stays at a fixed offset behind a target, either snapping each
 * frame or easing toward the spot. OnExecute captures the offset from the current positions
 * whenever the follower or target changes, or when the follower moved since the last call. It then
 * passes the offset, the smooth flag and the damping to the static Execute, and records what it
 * used for the next comparison.
 */
using UnityEngine;

namespace GameFlow
{
	/// <summary>Makes a specified object follow another.</summary>
	[Help("en", "Makes a specified object follow another.")]
	[Help("es", "Hace que un objeto especificado siga a otro.")]
	[AddComponentMenu("")]
	public sealed class Follow : Action
	{
		#region Private Fields

		[SerializeField]
		private Transform _follower;
		[SerializeField]
		private Variable _followerVar;
		[SerializeField]
		private Transform _target;
		[SerializeField]
		private Variable _targetVar;
		[SerializeField]
		private bool _smooth;
		[SerializeField]
		private Variable _smoothVar;
		[SerializeField]
		private float _damping = 1.0f;
		[SerializeField]
		private Variable _dampingVar;
		
		/// <summary>
		/// Holds the target position minus the follower position, so the follower is placed at
		/// target minus offset.
		/// </summary>
		private Vector3 _offset;

		// Check that the offset is updated in case of change.
		private Transform _lastFollower;
		private Transform _lastTarget;
		/// <summary>
		/// Stored after moving, so the next call detects only moves made by something else.
		/// </summary>
		private Vector3 _followerLastPosition;
		
		#endregion
		#region Protected Methods

		protected override void OnReset()
		{
			_follower = gameObject.transform;
		}
		
		protected override void OnExecute()
		{
			Transform follower = _followerVar.GetComponent<Transform>(_follower);

			if (follower == null)
			{
				// Recording null ensures the offset is recaptured once a follower is available
				// again.
				_lastFollower = follower;
				return;
			}

			Transform target = _targetVar.GetComponent<Transform>(_target);

			if (target == null)
			{
				_lastTarget = target;
				return;
			}
			
			// Example: with the follower at (0,0,0) and the target at (2,0,0), the offset becomes
			// (2,0,0). If the target then moves to (5,0,0), the follower is placed at (3,0,0).
			// Moving the follower yourself resets the offset to the new gap.
			if (follower != _lastFollower || target != _lastTarget || follower.position != _followerLastPosition)
			{	_offset = target.position - follower.position;
			}
			
			bool smooth = _smoothVar.GetValue(_smooth);
			float damping = _dampingVar.GetValue(_damping);
			
			Execute(follower, target, _offset, smooth, damping);

			_lastFollower = follower;
			_lastTarget = target;
			_followerLastPosition = _lastFollower.position;
		}

		public static void Execute(Transform follower, Transform target, Vector3 offset, bool smooth, float damping)
		{
			if (follower == null)
			{	return;
			}

			if (target == null)
			{	return;
			}

			if (!smooth)
			{	follower.position = target.position - offset;
			}
			else
			{	follower.position = Vector3.Lerp(follower.position, target.position - offset, Time.deltaTime * damping);
			}
		}
		#endregion
	}
}

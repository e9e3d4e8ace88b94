/*
 * Moves a follower Transform along a Path, driven either by the action's duration or by a speed.
 * Each execution converts elapsed time into a fraction of the path length, reversed for backward
 * motion. It then finds the segment containing that point and rescales the fraction into the
 * segment's local 0–1 range. The segment supplies position, rotation and scale, which are applied
 * according to the interpolation flags. In velocity mode the duration is rewritten from path
 * length and speed, so the action's timer ends when the path is covered.
 */
using UnityEngine;

namespace GameFlow
{
	/// <summary>Makes a specified object follow the specified Path.</summary>
	[Help("en", "Makes a specified object follow the specified Path.")]
	[Help("es", "Hace que un objeto recorra una trayectoria (Path) especificada.")]
	[AddComponentMenu("")]
	public sealed class FollowPath : TimeAction
	{
		#region Enumerations
		
		public enum Mode
		{
			Duration,
			Velocity
		}
		
		#endregion

		#region Public Properties

        public Path path
        {
            // Resolved through _pathVar with _path passed in; may be null, in which case OnExecute
            // does nothing.
            get { return _pathVar.GetComponent<Path>(_path); }
        }
        
        public Interpolation interpolation
        {
            get { return (Interpolation)_interpolationVar.GetValue(_interpolation); }
        }

		#endregion
		#region Public Methods

		/// <summary>
		/// Ten seconds is used as the duration when none is set.
		/// </summary>
		public override float GetDefaultDuration()
		{	return 10;
		}

		#endregion

		#region Private Fields

		[SerializeField]
		private Path _path;
		[SerializeField]
		private Variable _pathVar;
		[SerializeField]
		private Transform _follower;
		[SerializeField]
		private Variable _followerVar;
		[SerializeField]
		private MotionDirection _direction;
		[SerializeField]
		private Variable _directionVar;
		[SerializeField]
		private int _interpolation = 7;
		[SerializeField]
		private Variable _interpolationVar;
		[SerializeField]
		private Mode _mode;
		[SerializeField]
		private Variable _modeVar;
		[SerializeField]
		private float _velocity = 1.0f;
		[SerializeField]
		private Variable _velocityVar;

		#endregion
		#region Protected Methods

		protected override void OnReset()
		{
			// When this GameObject carries a Path it becomes the path; otherwise this object's
			// Transform becomes the follower.
			_path = gameObject.GetComponent<Path>();

			if (_path == null)
			{
				_follower = gameObject.transform;
			}
		}

		protected override void OnExecute()
		{
			Path path = this.path;

			if (path == null)
			{	return;
			}

			Transform follower = _followerVar.GetComponent<Transform>(_follower);

			if (follower == null)
			{	return;
			}

			float offset = 0.0f;
			float pathLength = path.length;

			// A path of fewer than two points, or of points in one place, has nothing to follow.
			if (pathLength <= 0.0f)
			{
				Finish();
				return;
			}

			Segment segment = null;
			MotionDirection direction = (MotionDirection)_directionVar.GetValue(_direction);

			switch ((Mode)_modeVar.GetValue(_mode))
			{
				case Mode.Duration:
				{
					// elapsedUnit is the action's progress as a 0–1 fraction; backward motion uses
					// 1 minus it.
					offset = elapsedUnit;
					offset = (direction == MotionDirection.Backward ? 1.0f - offset : offset);

					segment = path.GetSegmentAt(offset);
					// The fraction times the path length gives a distance along the path.
					// Subtracting the segment's offset and dividing by its length gives the local
					// position. Example: length 10 and fraction 0.45 give a distance of 4.5; in a
					// segment with offset 4 and length 2, that yields 0.25.
					offset = (offset * pathLength - segment.offset) / segment.length;

					break;
				}
				case Mode.Velocity:
				{
					float velocity = _velocityVar.GetValue(_velocity);

					// Example: a path 10 long at velocity 2 gets a duration of 5 s, and at 2.5 s
					// elapsed the fraction is 2.5 × 2 / 10 = 0.5.
					this.duration = pathLength / velocity;

					offset = elapsedTime * velocity / pathLength;
					offset = (direction == MotionDirection.Backward ? 1.0f - offset : offset);

					segment = path.GetSegmentAt(offset);
					offset = (offset * pathLength - segment.offset) / segment.length;

					break;
				}
			}

			// Without a segment the follower is left where it is.
			if (segment == null)
			{	return;
			}
			
			// Interpolation is a set of bit flags; position, rotation and scale are each applied
			// only when their own bit is set.
			bool doPosition = ((interpolation & Interpolation.Position) != 0);
			if (doPosition)
			{	follower.position = segment.GetPosition(offset);
			}
			
			bool doRotation = ((interpolation & Interpolation.Rotation) != 0);
			if (doRotation)
			{	follower.rotation = segment.GetRotation(offset);
			}
			
			bool doScale = ((interpolation & Interpolation.Scale) != 0);
			if (doScale)
			{	follower.localScale = segment.GetScale(offset);
			}
		}

		#endregion
	}
}

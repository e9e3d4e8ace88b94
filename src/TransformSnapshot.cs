using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// The position, rotation and scale of a Transform at one moment, to tell later if it moved.
	/// </summary>
	public sealed class TransformSnapshot
	{
		private Transform _transform;
		private Vector3 _position;
		private Quaternion _rotation;
		private Vector3 _scale;

		public TransformSnapshot(Transform transform)
		{
			_transform = transform;
			if (transform != null)
			{
				_position = transform.position;
				_rotation = transform.rotation;
				_scale = transform.localScale;
			}
		}

		/// <summary>
		/// True when the Transform has moved, turned, scaled or been destroyed since the snapshot.
		/// </summary>
		public bool Differs()
		{
			if (_transform == null) return true;
			return _transform.position != _position || _transform.rotation != _rotation || _transform.localScale != _scale;
		}
	}
}

using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Base for actions that work on a Transform. Each setting pairs a serialized field with a
	/// Variable, and each property reads through the Variable, passing the field as the fallback
	/// argument.
	/// </summary>
	public abstract class TransformAction : Action
	{
		[SerializeField] Transform _target;
		[SerializeField] Variable _targetVar;

		[SerializeField] Space _space;
		[SerializeField] Variable _spaceVar;

		[SerializeField] Variable _maskVar; // mask == Vector3 component mask
		[SerializeField] bool _relative;
		[SerializeField] Variable _relativeVar;
		[SerializeField] Variable _multiplierVar;

		/// <summary>
		/// A component mask; Vector3.one leaves all three axes selected by default.
		/// </summary>
		[SerializeField] Vector3 _mask = Vector3.one; // mask == Vector3 component mask
		/// <summary>
		/// The default of 1 leaves values unscaled unless a subclass or Variable sets another
		/// multiplier.
		/// </summary>
		[SerializeField] float _multiplier = 1f;

		public Transform target
		{
			get { return _targetVar.GetComponent<Transform>(_target); }
		}

		public Space space
		{
			get { return (Space)_spaceVar.GetValue ((System.Enum)_space); }
		}

		public Vector3 mask
		{
			get { return _maskVar.GetValue (_mask); }
		}

		public bool relative
		{
			get { return _relativeVar.GetValue (_relative); }
			// The setter writes only the serialized _relative, while the getter still reads
			// through _relativeVar.
			protected set { _relative = value; }
		}

		public float multiplier
		{
			get { return _multiplierVar.GetValue (_multiplier); }
		}

		protected override void OnReset()
		{
			// On reset, the target defaults to this action's own GameObject transform.
			_target = gameObject.transform;
		}
	}
}

/*
 * Keeps a Transform's local position, relative to its parent, between a minimum and a maximum read
 * through their Variables. The mask inherited from TransformAction goes to Masked along with the
 * clamped vector.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Clamps the local position of the specified Transform.")]
	[Help("es", "Limita la posición local del Transform especificado.")]
	[AddComponentMenu("")]
	public sealed class ClampLocalPosition: TransformAction
	{
		[SerializeField] private Vector3 _minValue;
		[SerializeField] private Variable _minValueVar;
		[SerializeField] private Vector3 _maxValue;
		[SerializeField] private Variable _maxValueVar;


		public ClampLocalPosition():base() {}


		public Vector3 minValue
		{
			get {return _minValueVar.GetValue(_minValue);}
		}

		public Vector3 maxValue
		{
			get {return _maxValueVar.GetValue(_maxValue);}
		}


		protected override void OnExecute()
		{
			Transform target = base.target;
			// Without a target there is nothing to clamp.
			if(target == null) return;
			Execute(target, minValue, maxValue, this.mask);
		}


		public static void Execute(Transform t, Vector3 min, Vector3 max, Vector3 mask)
		{
			if(t == null) return;

			// Clamped produces the bounded vector. Masked then combines it with the current local
			// position using mask, and the result is assigned once.
			Vector3 clamped = t.localPosition.Clamped(min, max);
			t.localPosition = t.localPosition.Masked(clamped, mask);
		}
	}
}

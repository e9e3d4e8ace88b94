/*
 * Keeps a Transform's local Euler angles between a minimum and a maximum read through their
 * Variables. The clamped angles are combined with the current ones through Masked and the mask
 * inherited from TransformAction.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Clamps the local rotation of the specified Transform.")]
	[Help("es", "Limita la rotación local del Transform especificado.")]
	[AddComponentMenu("")]
	public sealed class ClampLocalRotation: TransformAction
	{
		[SerializeField] private Vector3 _minValue;
		[SerializeField] private Variable _minValueVar;
		[SerializeField] private Vector3 _maxValue;
		[SerializeField] private Variable _maxValueVar;


		public ClampLocalRotation():base() {}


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
			if(target == null) return;
			Execute(target, minValue, maxValue, this.mask);
		}


		public static void Execute(Transform t, Vector3 min, Vector3 max, Vector3 mask)
		{
			if(t == null) return;

			// Unity reports Euler angles in the 0 to 360 degree range, so a tilt of -10 degrees
			// reaches Clamped as 350. Clamped is called here with an extra true argument.
			Vector3 clamped = t.localEulerAngles.Clamped(min, max, true);
			t.localEulerAngles = t.localEulerAngles.Masked(clamped, mask);
		}
	}
}

/*
 * Keeps a Transform's world Euler angles between a minimum and a maximum read through their
 * Variables. The result is merged with the current angles through Masked and the inherited mask.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Clamps the rotation of the specified Transform.")]
	[Help("es", "Limita la rotación del Transform especificado.")]
	[AddComponentMenu("")]
	public sealed class ClampRotation: TransformAction
	{
		[SerializeField] private Vector3 _minValue;
		[SerializeField] private Variable _minValueVar;
		[SerializeField] private Vector3 _maxValue;
		[SerializeField] private Variable _maxValueVar;


		public ClampRotation():base() {}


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

			// World Euler angles are read back in the 0 to 360 range, so -10 degrees arrives as
			// 350. Clamped receives the extra true argument.
			Vector3 clamped = t.eulerAngles.Clamped(min, max, true);
			t.eulerAngles = t.eulerAngles.Masked(clamped, mask);
		}
	}
}

/*
 * Limits a 3D rigidbody's speed to a range while keeping its direction. The body, the min and the
 * max each come from a variable when one is set, otherwise from the serialized field. OnReset
 * defaults the target to this object's Rigidbody.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Limits the velocity of the specified 3D object.")]
	[Help("es", "Limita la velocidad del objeto 3D especificado.")]
	[AddComponentMenu("")]
	sealed public class LimitVelocity : Action
	{
		[SerializeField]
		Rigidbody
			_target;
		
		[SerializeField]
		Variable
			_targetVar;
		
		[SerializeField]
		float
			_min;
		
		[SerializeField]
		Variable
			_minVar;
				
		[SerializeField]
		Variable
			_maxVar;
		
		[SerializeField]
		float
			_max = 1;
		
		protected override void OnReset ()
		{
			_target = GetComponent<Rigidbody> ();
		}
		
		protected override void OnExecute ()
		{
			var target = _targetVar.GetComponent<Rigidbody> (_target);
			Execute (target, _minVar.GetValue (_min), _maxVar.GetValue (_max));
		}
		
		public static void Execute (Rigidbody rb, float min, float max)
		{
			if (rb == null) {
				return;
			}
			
			// A near-zero velocity has no direction to scale, so it is left alone. A resting body
			// is never pushed up to min. A speed of 5 with range 0 to 1 becomes a unit-length
			// velocity in the same direction.
			if (!Mathf.Approximately (rb.velocity.magnitude, 0)) {
				float magnitude = Mathf.Clamp (rb.velocity.magnitude, min, max);
				rb.velocity = rb.velocity.normalized * magnitude;
			}
		}
	}
}

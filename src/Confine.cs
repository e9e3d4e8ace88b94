/*
 * Pushes a Transform back inside the world-space bounds of a Collider. The object is treated as a
 * box centred on its position, with its lossy scale as its size.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Confines an object into the space defined by the specified Collider componente.")]
	[Help("es", "Confina un objeto dentro del espacio definido por el componente Collider especificado.")]
	[AddComponentMenu("")]
	public sealed class Confine: Action
	{
		[SerializeField] private Transform _target;
		[SerializeField] private Variable _targetVar;
		[SerializeField] private Collider _fence;
		[SerializeField] private Variable _fenceVar;


		public Confine():base() {}


		protected override void OnExecute()
		{
			Transform transform = _targetVar.GetComponent<Transform>(_target);
			Collider fence = _fenceVar.GetComponent<Collider>(_fence);
			Confine.Execute(transform, fence);
		}


		public static void Execute(Transform transform, Collider fence)
		{
			if(transform == null) return;
			if(fence == null) return;

			Bounds bounds = new Bounds(transform.position, transform.lossyScale);

			#region positive confinement
			// When the box's max corner sticks out, a copy of the fence bounds is grown to include
			// it, and the growth per axis is subtracted from the position. For example, with a
			// fence centred at the origin with size 10, an object at x 4.5 with scale 2 has max x
			// 5.5. The size grows to 10.5, so x moves back by 0.5 to 4.0.
			if(fence.bounds.Contains(bounds.max) == false)
			{
				Bounds bounds1 = new Bounds(fence.bounds.center, fence.bounds.size);
				bounds1.Encapsulate(bounds.max);
				Vector3 distance = bounds1.size - fence.bounds.size;
				transform.position -= distance;
			}
			#endregion

			#region negative confinement
			// This check still uses the box built before any move. It mirrors the max case by
			// adding the overshoot below the fence.
			if(fence.bounds.Contains(bounds.min) == false)
			{
				Bounds bounds2 = new Bounds(fence.bounds.center, fence.bounds.size);
				bounds2.Encapsulate(bounds.min);
				Vector3 distance = bounds2.size - fence.bounds.size;
				transform.position += distance;
			}
			#endregion
		}
	}
}

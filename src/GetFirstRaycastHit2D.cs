/*
 * Casts a ray in 2D physics from the Ray's origin along its direction, limited to its length and
 * the _layers mask, and writes the chosen part of the first hit to the output variable.
 * Physics2D.Raycast returns a RaycastHit2D struct rather than a bool, so a miss shows up as a null
 * collider. OnReset applies a default mask.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Gets the first hit after casting the specified Ray in the 2D space.")]
	[Help("es", "Devuelve el primer impacto resultado de lanzar el rayo especificado en el espacio 2D.")]
	[AddComponentMenu("")]
	public sealed class GetFirstRaycastHit2D : Function
	{
		public enum OutputType
		{
			Collider2D = 0,
			GameObject,
			RaycastHit2D,
			Rigidbody2D,
			Transform,
		}

		#pragma warning disable 0649
		[SerializeField]
		private Ray _ray;
		[SerializeField]
		private Variable _rayVar;
		[SerializeField]
		private LayerMask _layers;
		[SerializeField]
		private OutputType _outputType = OutputType.GameObject;
		#pragma warning restore 0649
		
		protected override void OnReset() {
			_layers = (LayerMask) 65531;
		}

		protected override void OnExecute()
		{		
			if (_output == null) {
				return;
			}
	
			_output.SetValue( Execute(_rayVar.GetValue(_ray) as Ray, _layers, _outputType) );
		}
		
		public static Object Execute(Ray ray, LayerMask layers, OutputType outputType)
		{
			if (ray == null) {
				return null;
			}
			
			var hitInfo = Physics2D.Raycast(ray.origin, ray.direction, ray.length, layers);
			
			switch (outputType)
			{
			case OutputType.Collider2D:
				// Every case except RaycastHit2D tests collider for null to tell a miss from a
				// hit, returning null on a miss.
				return hitInfo.collider != null ? hitInfo.collider : null;
				
			case OutputType.GameObject:
				return hitInfo.collider != null ? hitInfo.collider.gameObject : null;
				
			case OutputType.RaycastHit2D:
				// The struct is wrapped even on a miss, in which case it holds no collider.
				return RaycastHit2D.CreateInstance(hitInfo);
				
			case OutputType.Rigidbody2D:
				return hitInfo.collider != null ? hitInfo.rigidbody : null;
				
			case OutputType.Transform:
				return hitInfo.collider != null ? hitInfo.transform : null;
			}
			
			return null;
		}
		
		protected override void OnDelegate() {
			Skip();	
		}
	}
}

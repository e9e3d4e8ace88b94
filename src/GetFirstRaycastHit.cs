/*
 * Casts a 3D physics ray and writes one aspect of the first hit to the output variable. The ray
 * comes from _rayVar with _ray passed in and is converted with ToUnityRay. The cast is limited to
 * the ray's own length and the _layers mask. _outputType picks the collider, its GameObject, the
 * rigidbody, the transform, or a RaycastHit wrapper.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Gets the first hit after casting the specified Ray.")]
	[Help("es", "Devuelve el primer impacto resultado de lanzar el rayo (Ray) especificado.")]
	[AddComponentMenu("")]
	public sealed class GetFirstRaycastHit : Function
	{
		public enum OutputType
		{
			Collider = 0,
			GameObject,
			RaycastHit,
			Rigidbody,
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
			// Sets the default layer mask used when the component is reset.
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
			// A value that is not a Ray reaches here as null through the as cast in OnExecute, and
			// yields a null output.
			if (ray == null) {
				return null;
			}
			
			var unityRay = ray.ToUnityRay();
			var hitInfo = new UnityEngine.RaycastHit();
			var ret = Physics.Raycast(unityRay, out hitInfo, ray.length, layers);
			
			switch (outputType)
			{
			case OutputType.Collider:
                    return ret ? hitInfo.collider : null;
				
			case OutputType.GameObject:
                    return ret ? hitInfo.collider.gameObject : null;

			case OutputType.RaycastHit:
				// The wrapper is built from hitInfo whether or not the cast hit anything; the
				// other cases return null on a miss.
				return RaycastHit.CreateInstance(hitInfo);
				
			case OutputType.Rigidbody:
                    return ret ? hitInfo.rigidbody : null;
				
			case OutputType.Transform:
                    return ret ? hitInfo.transform : null;
			}
			
			return null;
		}
		
		protected override void OnDelegate() {
			Skip();	
		}
	}
}

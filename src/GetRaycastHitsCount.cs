/*
 * Counts how many colliders a 3D or 2D ray hits and writes that count to the output. The static
 * Execute does the cast, so it can also be called without a component.
 */
using UnityEngine;


namespace GameFlow
{
	[AddComponentMenu("")]
	[Help("en", "Get the number of impacts after casting the specified Ray.")]
	[Help("es", "Devuelve el número de impactos tras lanzar el rayo (Ray) especificado.")]
	public sealed class GetRaycastHitsCount : Function

	{
		[SerializeField] 	  private Ray _ray;
		[SerializeField] 	  private LayerMask _layers;
		[SerializeField] 	  private    Variable _rayVar;

		protected override void OnReset()
		{
			// Reset restores the layer mask filter to this fixed default value.
			_layers = 0xFFFB;
		}

		protected override void OnExecute()
		{
			if (_output == null)
			{
				return;
			}

			_output.SetValue(Execute(_rayVar.GetValue(_ray) as Ray, _layers));
		}

		/// <summary>
		/// Returns 0 for a null ray, for a ray that hits nothing, and for any rayType other than
		/// the two handled.
		/// </summary>
		public static int Execute(Ray ray, LayerMask layers)
		{
			if (ray == null)
			{
				return 0;
			}

			var value = 0;

			switch (ray.rayType)
			{
				case Ray.RayType.Ray3D:

					var ray3D = ray.ToUnityRay();

					// Only the length of the hit array is used; the hits themselves are discarded.
					var hits3D = Physics.RaycastAll(ray3D, ray.length, layers);

					value = hits3D.Length;

					break;
				case Ray.RayType.Ray2D:

					var hits2D = Physics2D.RaycastAll(ray.origin, ray.direction, ray.length, layers);

					value = hits2D.Length;

					break;
			}

			return value;
		}
		
		protected override void OnDelegate()
		{
			Skip();
		}
	}
}

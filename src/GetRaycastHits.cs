/*
 * Casts a 3D or 2D ray through the physics engine and appends one value per hit to a list. The
 * value is a collider, distance, GameObject, point, wrapped hit, rigidbody or transform, chosen by
 * _outputType. OnExecute resolves the ray from a field or variable and hands it to the static
 * Execute together with the inherited list. Execute branches first on ray.rayType and then on the
 * output type. Each branch sets list.type before adding, so the list's element type always matches
 * what the branch appends.
 */
using UnityEngine;


namespace GameFlow
{
	[AddComponentMenu("")]
	[Help("en", "Adds to a given List the resulting hits after casting the specified Ray.")]
	[Help("es", "Añade a una lista (List) dada los impactos resultantes de lanzar el rayo (Ray) especificado.")]
	public sealed class GetRaycastHits : ListAction

	{
		[SerializeField] private              Ray _ray;
		[SerializeField] private LayerMask _layers;
		[SerializeField] private GetRaycastHits.OutputType _outputType = OutputType.GameObjects;
		[SerializeField] private        Variable _rayVar;

		/// <summary>
		/// Reset restores the layer mask filter to this fixed default value.
		/// </summary>
		protected override void OnReset()
		{
			_layers = 0xFFFB;
		}

		protected override void OnExecute()
		{
			// The as cast makes a non-Ray variable value arrive as null, which Execute treats as
			// nothing to do.
			Execute(_rayVar.GetValue(_ray) as Ray, _layers, list, _outputType);
		}

		/// <summary>
		/// Public and static, so other code can run the cast without a component instance. A null
		/// ray or null list returns before any physics query. The list is never cleared here, so
		/// repeated calls accumulate hits. When nothing is hit, list.type is still updated but no
		/// values are added.
		/// </summary>
		public static void Execute(Ray ray, LayerMask layers, List list, OutputType outputType)
		{
			if (ray == null)
			{
				return;
			}

			if (list == null)
			{
				return;
			}
			
			switch (ray.rayType)
			{
				case Ray.RayType.Ray3D:
					
					var ray3D = ray.ToUnityRay();
					
					// ray.length limits the query distance and layers filters which colliders can
					// be hit.
					var hits3D = Physics.RaycastAll(ray3D, ray.length, layers);
					
					switch (outputType)
					{
						case OutputType.Colliders:
							list.type = typeof(Collider);
							for (var i = 0; i < hits3D.Length; i++)
							{
								list.AddValue(hits3D[i].collider);
							}
							break;
						
						case OutputType.Distances:
							list.type = typeof(float);
							for (var i = 0; i < hits3D.Length; i++)
							{
								list.AddValue(hits3D[i].distance);
							}
							break;
						
						case OutputType.GameObjects:
							list.type = typeof(GameObject);
							for (var i = 0; i < hits3D.Length; i++)
							{
								// GameObjects are reached through each hit's collider rather than
								// a field on the hit.
								list.AddValue(hits3D[i].collider.gameObject);
							}
							break;
						
						case OutputType.ImpactPoints:
							list.type = typeof(Vector3);
							for (var i = 0; i < hits3D.Length; i++)
							{
								list.AddValue(hits3D[i].point);
							}
							break;
						
						case OutputType.RaycastHits:
							list.type = typeof(RaycastHit);
							for (var i = 0; i < hits3D.Length; i++)
							{
								// Each Unity hit is wrapped in a new RaycastHit instance, so the
								// list stores the project's own hit type rather than Unity's
								// struct.
								var hit = RaycastHit.CreateInstance(hits3D[i]);
								list.AddValue(hit);
							}
							break;
						
						case OutputType.Rigidbodies:
							list.type = typeof(Rigidbody);
							for (var i = 0; i < hits3D.Length; i++)
							{
								list.AddValue(hits3D[i].rigidbody);
							}
							break;
						
						case OutputType.Transforms:
							list.type = typeof(Transform);
							for (var i = 0; i < hits3D.Length; i++)
							{
								list.AddValue(hits3D[i].transform);
							}
							break;
					}
					
					break;
				
				case Ray.RayType.Ray2D:
					
					// The 2D query takes origin and direction directly, without the conversion
					// used for the 3D branch.
					var hits2D = Physics2D.RaycastAll(ray.origin, ray.direction, ray.length, layers);
					
					switch (outputType)
					{
						case OutputType.Colliders:
							list.type = typeof(Collider2D);
							for (var i = 0; i < hits2D.Length; i++)
							{
								list.AddValue(hits2D[i].collider);
							}
							break;
						
						case OutputType.Distances:
							list.type = typeof(float);
							for (var i = 0; i < hits2D.Length; i++)
							{
								list.AddValue(hits2D[i].distance);
							}
							break;
						
						case OutputType.GameObjects:
							list.type = typeof(GameObject);
							for (var i = 0; i < hits2D.Length; i++)
							{
								list.AddValue(hits2D[i].collider.gameObject);
							}
							break;
						
						case OutputType.ImpactPoints:
							// The 2D branch stores Vector2 points, while the 3D branch stores
							// Vector3 points, so the list type differs by ray type.
							list.type = typeof(Vector2);
							for (var i = 0; i < hits2D.Length; i++)
							{
								list.AddValue(hits2D[i].point);
							}
							break;
						
						case OutputType.RaycastHits:
							list.type = typeof(RaycastHit2D);
							for (var i = 0; i < hits2D.Length; i++)
							{
								// Wraps each 2D hit the same way the 3D branch does, using the 2D
								// wrapper type.
								var hit = RaycastHit2D.CreateInstance(hits2D[i]);
								list.AddValue(hit);
							}
							break;
						
						case OutputType.Rigidbodies:
							list.type = typeof(Rigidbody2D);
							for (var i = 0; i < hits2D.Length; i++)
							{
								list.AddValue(hits2D[i].rigidbody);
							}
							break;
						
						case OutputType.Transforms:
							// Transforms use the same list type in both branches, because 2D
							// objects also have a Transform.
							list.type = typeof(Transform);
							for (var i = 0; i < hits2D.Length; i++)
							{
								list.AddValue(hits2D[i].transform);
							}
							break;
					}
					
					break;
			}
		}

		protected override void OnDelegate()
		{
			Skip();
		}

		/// <summary>
		/// Unity stores these members by number, so new members belong at the end to keep saved
		/// choices intact.
		/// </summary>
		public enum OutputType {
					Colliders,
					Distances,
					GameObjects,
					ImpactPoints,
					RaycastHits,
					Rigidbodies,
					Transforms
		}
						
	}
}

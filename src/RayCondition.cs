/*
 * Tests a configured Ray component against physics colliders. OnEvaluate sends the AnyCollider and
 * NoCollider modes to EvaluateAny, which casts through the scene filtered by _layers. The Collider
 * mode goes to EvaluateColliderType, which checks one chosen collider. The ray's rayType picks the
 * 3D physics path or the 2D one, and _colliderVar feeds both the 3D and the 2D collider lookup. A
 * missing ray or a zero direction counts as nothing hit.
 */
using System;
using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Evaluates whether the indicated Ray intersects the specified object.
	/// </summary>
	[Help("en", "Evaluates whether the indicated Ray intersects the specified object.")]
	[Help("es", "Evalúa si el rayo (Ray) indicado intersecta el objeto especificado.")]
	[AddComponentMenu("")]
	public sealed class RayCondition : Condition
	{
		public enum Comparison
		{
			AnyCollider,
			NoCollider,
			Collider
		}

		#region Fields

		[SerializeField]
		Ray _ray;

		[SerializeField]
		Variable _rayVar;

		[SerializeField]
		new Collider _collider;

		[SerializeField]
		new Collider2D _collider2d;

		[SerializeField]
		Variable _colliderVar;

		[SerializeField]
		LayerMask _layers;

		[SerializeField]
		Comparison _comparison = Comparison.Collider;

		#endregion Fields

		#region Methods

		protected override void OnReset()
		{
			_ray = gameObject.GetComponent<Ray>();
			_layers = 65531;
		}

		protected override bool OnEvaluate()
		{
			switch (_comparison)
			{
				case Comparison.AnyCollider:
				case Comparison.NoCollider:
					return EvaluateAny();
				case Comparison.Collider:
					return EvaluateColliderType();
				default:
					return false;
			}
		}

		bool EvaluateAny()
		{
			var ray = VariableExt.GetComponent<Ray>(_rayVar, _ray);
			if (ray == null)
			{
				// With no ray nothing can be hit, so only NoCollider yields true here.
				return _comparison == Comparison.NoCollider;
			}

			bool anyCollider = false;
			switch (ray.rayType)
			{
				case Ray.RayType.Ray3D:
					var u3drayDir = ray.ToUnityRay();
					// A zero direction cannot be cast, so it is treated as no hit, the same as a
					// missing ray.
					if (u3drayDir.direction == Vector3.zero)
					{
						return _comparison == Comparison.NoCollider;
					}

					var hits3d = Physics.RaycastAll(u3drayDir, ray.length, _layers);
					anyCollider = hits3d.Length > 0;
					break;
				case Ray.RayType.Ray2D:
					if (ray.direction == Vector3.zero)
					{
						return _comparison == Comparison.NoCollider;
					}

					var hits2d = Physics2D.RaycastAll(ray.origin, ray.direction, ray.length, _layers);
					anyCollider = hits2d.Length > 0;
					break;
			}

			// Both modes share one hit test. For example, two hits make anyCollider true, so
			// AnyCollider returns true and NoCollider returns false.
			return (_comparison == Comparison.AnyCollider) ? anyCollider : !anyCollider;
		}

		bool EvaluateColliderType()
		{
			var ray = VariableExt.GetComponent<Ray>(_rayVar, _ray);
			if (ray == null)
			{
				return false;
			}

			bool colliderHit = false;

			switch (ray.rayType)
			{
				case Ray.RayType.Ray3D:
					var col3d = VariableExt.GetComponent<Collider>(_colliderVar, _collider);
					if (col3d == null)
					{
						return false;
					}

					var u3drayDir = ray.ToUnityRay();
					if (u3drayDir.direction == Vector3.zero)
					{
						return false;
					}

					UnityEngine.RaycastHit hit3d;
					// Collider.Raycast tests only this one collider, so _layers plays no part in
					// this case. The hit details are discarded.
					colliderHit = col3d.Raycast(u3drayDir, out hit3d, ray.length);
					break;
				case Ray.RayType.Ray2D:
					var col2d = VariableExt.GetComponent<Collider2D>(_colliderVar, _collider2d);
					if (col2d == null)
					{
						return false;
					}
					if (ray.direction == Vector3.zero)
					{
						return false;
					}

					// All hits along the ray are collected and scanned for the chosen 2D collider,
					// and any match makes the result true.
					var hits2d = Physics2D.RaycastAll(ray.origin, ray.direction, ray.length);
					for (int i=0; i<hits2d.Length; ++i)
					{
						if (hits2d[i].collider == col2d)
						{
							colliderHit = true;
							break;
						}
					}
					
					break;
			}

			return colliderHit;
		}

		#endregion Methods
	}
}

/*
 * Reads one selected field of a RaycastHit2D, taken from a field or a variable, and writes it to
 * the output. It returns early when there is no output or the value is not a RaycastHit2D.
 * LocalImpactPoint is the only case computed rather than copied.
 */
using UnityEngine;


namespace GameFlow
{
	[AddComponentMenu("")]
	[Help("en", "Gets a property of the specified RaycastHit2D object.")]
	[Help("es", "Lee una propiedad del objeto RaycastHit2D especificado.")]
	public sealed class GetRaycastHitProperty2D : Function

	{
		[SerializeField] private              RaycastHit2D _source;
		[SerializeField] private GetRaycastHitProperty2D.Property _property;
		[SerializeField] private                 Variable _sourceVar;

		protected override void OnExecute()
		{
			if (_output == null)
			{
				return;
			}

			// A value of any other type becomes null here and ends execution without output.
			var hit = _sourceVar.GetValue(_source) as RaycastHit2D;

			if (hit == null)
			{
				return;
			}

			switch (_property)
			{
				case Property.Centroid:
					_output.SetValue(hit.centroid);
					break;
				case Property.Collider2D:
					_output.SetValue(hit.collider);
					break;
				case Property.Distance:
					_output.SetValue(hit.distance);
					break;
				case Property.GameObject:
					_output.SetValue(hit.gameObject);
					break;
				// ImpactPoint maps to the hit's point member, since this type's member names
				// differ from the 3D variant.
				case Property.ImpactPoint:
					_output.SetValue(hit.point);
					break;
				case Property.Normal:
					_output.SetValue(hit.normal);
					break;
				case Property.Rigidbody2D:
					_output.SetValue(hit.rigidbody);
					break;
				case Property.Transform:
					_output.SetValue(hit.transform);
					break;
				// Expresses the world-space point relative to the hit transform. For example, a
				// point at (5,2) on an unrotated, unscaled object at (4,0) outputs (1,2,0).
				case Property.LocalImpactPoint:
					var localImpactPoint = hit.transform;
					_output.SetValue(localImpactPoint.InverseTransformPoint(hit.point));
					break;
			}
		}
		
		public enum Property
		{
			Centroid,
			Collider2D,
			Distance,
			GameObject,
			ImpactPoint,
			Normal,
			Rigidbody2D,
			Transform,
			LocalImpactPoint
		}
						
	}
}

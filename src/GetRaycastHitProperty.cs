/*
 * Reads one selected field of a RaycastHit, taken from a field or a variable, and writes it to the
 * function's output. OnExecute stops without writing anything when no output is assigned or when
 * the resolved value is not a RaycastHit. Otherwise it switches on _property to choose the field.
 * Every case copies a field straight across, except LocalImpactPoint, which is computed from the
 * hit's transform.
 */
using UnityEngine;


namespace GameFlow
{
	[AddComponentMenu("")]
	[Help("en", "Gets a property of the specified RaycastHit object.")]
	[Help("es", "Lee una propiedad del objeto RaycastHit especificado.")]
	public sealed class GetRaycastHitProperty : Function

	{
		[SerializeField] private              RaycastHit _source;
		[SerializeField] private GetRaycastHitProperty.Property _property;
		[SerializeField] private               Variable _sourceVar;
			
		protected override void OnExecute()
		{
			if (_output == null)
			{
				return;
			}

			// The as cast yields null when the variable holds something other than a RaycastHit,
			// and the check below turns that into a silent return.
			var hit = _sourceVar.GetValue(_source) as RaycastHit;

			if (hit == null)
			{
				return;
			}

			switch (_property)
			{
				case Property.Barycenter:
					_output.SetValue(hit.barycenter);
					break;
				case Property.Collider:
					_output.SetValue(hit.collider);
					break;
				case Property.Distance:
					_output.SetValue(hit.distance);
					break;
				case Property.GameObject:
					_output.SetValue(hit.gameObject);
					break;
				case Property.ImpactPoint:
					_output.SetValue(hit.impactPoint);
					break;
				case Property.LightmapCoord:
					_output.SetValue(hit.lightmapCoord);
					break;
				case Property.Normal:
					_output.SetValue(hit.normal);
					break;
				case Property.Rigidbody:
					_output.SetValue(hit.rigidbody);
					break;
				case Property.TextureCoord:
					_output.SetValue(hit.textureCoord);
					break;
				case Property.TextureCoord2:
					_output.SetValue(hit.textureCoord2);
					break;
				case Property.Transform:
					_output.SetValue(hit.transform);
					break;
				case Property.TriangleIndex:
					_output.SetValue(hit.triangleIndex);
					break;
				// Converts the world-space impact point into the hit transform's local space. For
				// example, a hit at (3,0,0) on an unrotated, unscaled object placed at (1,0,0)
				// outputs (2,0,0).
				case Property.LocalImpactPoint:
					var localImpactPoint = hit.transform;
					_output.SetValue(localImpactPoint.InverseTransformPoint(hit.impactPoint));
					break;
			}
		}

		/// <summary>
		/// Unity serializes enum fields by their numeric value, so inserting or reordering members
		/// would change which property a saved _property selects.
		/// </summary>
		public enum Property
		{
			Barycenter,
			Collider,
			Distance,
			GameObject,
			ImpactPoint,
			LightmapCoord,
			Normal,
			Rigidbody,
			TextureCoord,
			TextureCoord2,
			Transform,
			TriangleIndex,
			LocalImpactPoint
		}
						
	}
}

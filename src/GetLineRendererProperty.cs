/*
 * Reads one chosen property of a LineRenderer and writes it to the output. The component is
 * resolved through _sourceVar with _source passed in, and _source is reset to a LineRenderer on
 * the same GameObject. When no renderer resolves, the method returns early and the output is left
 * as it was.
 */
using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Gets a property of a LineRenderer component.
	/// </summary>
	// English /////////////////////////////////////////////////////////////
	[Help("en", "Gets a property of the specified LineRenderer component.")]
	// Spanish /////////////////////////////////////////////////////////////

	[Help("es", "Lee una propiedad del componente LineRenderer especificado.")]
	[AddComponentMenu("")]
	public sealed class GetLineRendererProperty : Function
	{
		/// <summary>
		/// The selection is saved as the member's number, so adding members anywhere but the end,
		/// or reordering them, silently changes what existing blocks read.
		/// </summary>
		public enum Property
		{
			Bounds,
			Enabled,
			IsPartOfStaticBatch,
			IsVisible,
			LightmapIndex,
			LightmapScaleOffset,
			LocalToWorldMatrix,
			Material,
			Materials,
			ProbeAnchor,
			RealtimeLightmapIndex,
			RealtimeLightmapScaleOffset,
			ReceiveShadows,
			ReflectionProbeUsage,
			ShadowCastingMode,
			SharedMaterial,
			SharedMaterials,
			SortingLayerID,
			SortingLayerName,
			SortingOrder,
			LightProbeUsage,
			UseWorldSpace,
			WorldToLocalMatrix
		}

		[SerializeField] private LineRenderer _source;
		[SerializeField] private Variable _sourceVar;
		[SerializeField] private Property _property;

		protected override void OnReset()
		{
			_source = gameObject.GetComponent<LineRenderer>();
		}

		protected override void OnExecute()
		{
			LineRenderer renderer = _sourceVar.GetComponent<LineRenderer>(_source);
			if(renderer == null)
			{
				return;
			}

			switch(_property)
			{
				case Property.Bounds:
					// Renderer bounds are an axis-aligned box in world space.
					_output.SetValue(renderer.bounds);
					break;

				case Property.Enabled:
					_output.SetValue(renderer.enabled);
					break;

				case Property.IsPartOfStaticBatch:
					_output.SetValue(renderer.isPartOfStaticBatch);
					break;

				case Property.IsVisible:
					_output.SetValue(renderer.isVisible);
					break;

				case Property.LightmapIndex:
					_output.SetValue(renderer.lightmapIndex);
					break;

				case Property.LightmapScaleOffset:
					// The Vector4 holds the lightmap UV scale in x and y and the offset in z and
					// w.
					_output.SetValue(renderer.lightmapScaleOffset);
					break;

				case Property.Material:
					// Reading material makes Unity create a copy of the shared material for this
					// renderer, so changes to the result affect only this object.
					_output.SetValue(renderer.material);
					break;

				case Property.ProbeAnchor:
					_output.SetValue(renderer.probeAnchor);
					break;

				case Property.RealtimeLightmapIndex:
					_output.SetValue(renderer.realtimeLightmapIndex);
					break;

				case Property.RealtimeLightmapScaleOffset:
					_output.SetValue(renderer.realtimeLightmapScaleOffset);
					break;

				case Property.ReceiveShadows:
					_output.SetValue(renderer.receiveShadows);
					break;
				
				case Property.ReflectionProbeUsage:
					_output.SetValue(renderer.reflectionProbeUsage);
					break;

				case Property.ShadowCastingMode:
					_output.SetValue(renderer.shadowCastingMode);
					break;

				case Property.SharedMaterial:
					_output.SetValue(renderer.sharedMaterial);
					break;
				
				case Property.SortingLayerID:
					// The ID is the sorting layer's unique number, not its position in the sorting
					// order; the next case gives the layer's name instead.
					_output.SetValue(renderer.sortingLayerID);
					break;

				case Property.SortingLayerName:
					_output.SetValue(renderer.sortingLayerName);
					break;

				case Property.SortingOrder:
					// Order within the sorting layer: renderers with lower values are drawn first.
					_output.SetValue(renderer.sortingOrder);
					break;
				
				case Property.LightProbeUsage:
					_output.SetValue(renderer.lightProbeUsage);
					break;
				case Property.UseWorldSpace:
					_output.SetValue(renderer.useWorldSpace);
					break;
			}
		}
	}
}

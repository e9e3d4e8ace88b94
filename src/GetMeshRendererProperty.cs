/*
 * Reads one chosen property of a MeshRenderer and writes it to the output. The component is
 * resolved through _sourceVar with _source passed in, and _source is reset to a MeshRenderer on
 * the same GameObject. When no renderer resolves, the method returns early and the output is left
 * as it was.
 */
using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Gets a property of a MeshRenderer component.
	/// </summary>
	// English /////////////////////////////////////////////////////////////
	[Help("en", "Gets a property of the specified MeshRenderer component.")]
	// Spanish /////////////////////////////////////////////////////////////

	[Help("es", "Lee una propiedad del componente MeshRenderer especificado.")]
	[AddComponentMenu("")]
	public sealed class GetMeshRendererProperty : Function
	{
		/// <summary>
		/// The selection is saved as the member's number, so reordering or inserting members
		/// changes what existing blocks read.
		/// </summary>
		public enum Property
		{
			AdditionalVertexStreams,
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
			WorldToLocalMatrix
		}

		[SerializeField] private MeshRenderer _source;
		[SerializeField] private Variable _sourceVar;
		[SerializeField] private Property _property;

		protected override void OnReset()
		{
			_source = gameObject.GetComponent<MeshRenderer>();
		}

		protected override void OnExecute()
		{
			MeshRenderer renderer = _sourceVar.GetComponent<MeshRenderer>(_source);
			if(renderer == null)
			{
				return;
			}

			switch(_property)
			{
				case Property.AdditionalVertexStreams:
					// A Mesh whose vertex data Unity adds on top of the renderer's own mesh; null
					// when none is set.
					_output.SetValue(renderer.additionalVertexStreams);
					break;

				case Property.Bounds:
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
					// Reading material makes Unity create a per-renderer copy of the shared
					// material, so changes to the result affect only this object.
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
					// The shared asset itself, with no copy made.
					_output.SetValue(renderer.sharedMaterial);
					break;
				
				case Property.SortingLayerID:
					// The ID is the sorting layer's unique number, not its position in the sorting
					// order.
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
			}
		}
	}
}

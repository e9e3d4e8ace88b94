/*
 * Reads one property of a Terrain, or of the TerrainData it references, and writes it to the
 * inherited _output when the function executes. OnExecute resolves the terrain from _sourceVar
 * with the directly assigned _source as fallback, then switches on the serialized _property to
 * pick the single value to read. OnReset only seeds _source from the Terrain on the same
 * GameObject. When no terrain resolves, execution ends before the switch and _output keeps
 * whatever it held.
 */
using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// An empty menu path keeps this component out of Unity's Add Component menu; the Help
	/// attributes give the same description in English and Spanish.
	/// </summary>
	[AddComponentMenu("")]
	[Help("en", "Gets a property of the specified Terrain component.")]
	[Help("es", "Lee una propiedad del componente Terrain especificado.")]
	public sealed class GetTerrainProperty : Function
	{
		/// <summary>
		/// Chooses the value OnExecute reads: members prefixed TerrainData_ are read from
		/// source.terrainData, the rest from the Terrain itself. Unity serializes _property as the
		/// member's integer value, so inserting or reordering members changes what already saved
		/// components read, and new members belong at the end.
		/// </summary>
		public enum Property
		{
			AllowAutoConnect,
			BasemapDistance,
			BottomNeighbor,
			ShadowCastingMode,
			CollectDetailPatches,
			DetailObjectDensity,
			DetailObjectDistance,
			DrawHeightmap,
			DrawInstanced,
			DrawTreesAndFoliage,
			EditorRenderFlags,
			FreeUnusedRenderingResources,
			GroupingID,
			HeightmapMaximumLOD,
			HeightmapPixelError,
			LeftNeighbor,
			LegacyShininess,
			LegacySpecular,
			LightmapIndex,
			LightmapScaleOffset,
			MaterialTemplate,
			MaterialType,
			NormalmapTexture,
			PatchBoundsMultiplier,
			PreserveTreePrototypeLayers,
			RealtimeLightmapIndex,
			RealtimeLightmapScaleOffset,
			ReflectionProbeUsage,
			RightNeighbor,
			TerrainData,
			TerrainData_AlphamapHeight,
			TerrainData_AlphamapLayers,
			TerrainData_AlphamapResolution,
			TerrainData_AlphamapTextureCount,
			TerrainData_AlphamapTextures,
			TerrainData_AlphamapWidth,
			TerrainData_BaseMapResolution,
			TerrainData_Bounds,
			TerrainData_DetailHeight,
			TerrainData_DetailPatchCount,
			TerrainData_DetailPrototypes,
			TerrainData_DetailResolution,
			TerrainData_DetailResolutionPerPatch,
			TerrainData_DetailWidth,
			TerrainData_HeightmapHeight,
			TerrainData_HeightmapResolution,
			TerrainData_HeightmapScale,
			TerrainData_HeightmapTexture,
			TerrainData_HeightmapWidth,
			TerrainData_Size,
			TerrainData_TerrainLayers,
			TerrainData_Thickness,
			TerrainData_TreeInstanceCount,
			TerrainData_TreeInstances,
			TerrainData_TreePrototypes,
			TerrainData_WavingGrassAmount,
			TerrainData_WavingGrassSpeed,
			TerrainData_WavingGrassStrength,
			TerrainData_WavingGrassTint,
			TopNeighbor,
			TreeBillboardDistance,
			TreeCrossFadeLength,
			TreeDistance,
			TreeLODBiasMultiplier,
			TreeMaximumFullLODCount,
		}
		/// <summary>
		/// Used when no variable is set.
		/// </summary>
		[SerializeField]
		private Terrain _source;
		[SerializeField]
		private Variable _sourceVar;
		/// <summary>
		/// Without an initializer this starts at value 0, which is AllowAutoConnect.
		/// </summary>
		[SerializeField]
		private Property _property;
		/// <summary>
		/// Fills _source with the Terrain on this component's own GameObject, or null when that
		/// object has none. In that case OnExecute returns early unless _sourceVar supplies a
		/// terrain.
		/// </summary>
		protected override void OnReset()
		{
			_source	= gameObject.GetComponent<Terrain>();
		}
		/// <summary>
		/// The variable wins, and it is passed the directly assigned terrain as its fallback
		/// argument.
		/// </summary>
		protected override void OnExecute()
		{
			Terrain	source	= _sourceVar.GetComponent<Terrain>(_source);
			// No terrain from either source means there is nothing to read, so execution stops
			// here and _output is left untouched.
			if (source == null)
			{
				return;
			}
			// Only the case matching _property runs, and it writes at most one value. The written
			// type varies by case, such as bool, float, int, enum, vector or object reference.
			switch (_property)
			{
				case Property.AllowAutoConnect			:
				{
					_output.SetValue(source.allowAutoConnect);
					break;
				}
				case Property.BasemapDistance			:
				{
					_output.SetValue(source.basemapDistance);
					break;
				}
				// The neighbor cases output another Terrain reference, which is null when no
				// neighbor is set on that side.
				case Property.BottomNeighbor			:
				{
					_output.SetValue(source.bottomNeighbor);
					break;
				}
				// ShadowCastingMode sits out of alphabetical order, but its position fixes its
				// serialized value, so moving it would change saved selections.
				case Property.ShadowCastingMode			:
				{
					_output.SetValue(source.shadowCastingMode);
					break;
				}
				case Property.CollectDetailPatches		:
				{
					_output.SetValue(source.collectDetailPatches);
					break;
				}
				case Property.DetailObjectDensity		:
				{
					_output.SetValue(source.detailObjectDensity);
					break;
				}
				case Property.DetailObjectDistance		:
				{
					_output.SetValue(source.detailObjectDistance);
					break;
				}
				case Property.DrawHeightmap				:
				{
					_output.SetValue(source.drawHeightmap);
					break;
				}
				case Property.DrawInstanced				:
				{
					_output.SetValue(source.drawInstanced);
					break;
				}
				case Property.DrawTreesAndFoliage		:
				{
					_output.SetValue(source.drawTreesAndFoliage);
					break;
				}
				case Property.EditorRenderFlags			:
				{
					_output.SetValue(source.editorRenderFlags);
					break;
				}
				case Property.FreeUnusedRenderingResources	:
				{
					_output.SetValue(source.freeUnusedRenderingResources);
					break;
				}
				case Property.GroupingID				:
				{
					_output.SetValue(source.groupingID);
					break;
				}
				case Property.HeightmapMaximumLOD		:
				{
					_output.SetValue(source.heightmapMaximumLOD);
					break;
				}
				case Property.HeightmapPixelError		:
				{
					_output.SetValue(source.heightmapPixelError);
					break;
				}
				case Property.LeftNeighbor				:
				{
					_output.SetValue(source.leftNeighbor);
					break;
				}
				case Property.LegacyShininess			:
				{
					_output.SetValue(source.legacyShininess);
					break;
				}
				case Property.LegacySpecular			:
				{
					_output.SetValue(source.legacySpecular);
					break;
				}
				// LightmapIndex and RealtimeLightmapIndex are integers, while the matching
				// ScaleOffset cases write a Vector4.
				case Property.LightmapIndex				:
				{
					_output.SetValue(source.lightmapIndex);
					break;
				}
				case Property.LightmapScaleOffset		:
				{
					_output.SetValue(source.lightmapScaleOffset);
					break;
				}
				case Property.MaterialTemplate			:
				{
					_output.SetValue(source.materialTemplate);
					break;
				}
				case Property.MaterialType				:
				{
					_output.SetValue(source.materialType);
					break;
				}
				case Property.NormalmapTexture			:
				{
					_output.SetValue(source.normalmapTexture);
					break;
				}
				case Property.PatchBoundsMultiplier		:
				{
					_output.SetValue(source.patchBoundsMultiplier);
					break;
				}
				case Property.PreserveTreePrototypeLayers	:
				{
					_output.SetValue(source.preserveTreePrototypeLayers);
					break;
				}
				case Property.RealtimeLightmapIndex		:
				{
					_output.SetValue(source.realtimeLightmapIndex);
					break;
				}
				case Property.RealtimeLightmapScaleOffset	:
				{
					_output.SetValue(source.realtimeLightmapScaleOffset);
					break;
				}
				case Property.ReflectionProbeUsage		:
				{
					_output.SetValue(source.reflectionProbeUsage);
					break;
				}
				case Property.RightNeighbor				:
				{
					_output.SetValue(source.rightNeighbor);
					break;
				}
				// Outputs the TerrainData object itself, while the TerrainData_ cases below read
				// fields through that reference.
				case Property.TerrainData				:
				{
					_output.SetValue(source.terrainData);
					break;
				}
				// Every TerrainData_ case that writes a value dereferences source.terrainData, so
				// it requires the terrain to have terrain data assigned. The null check above
				// covers only the Terrain, not its data.
				case Property.TerrainData_AlphamapHeight:
				{
					_output.SetValue(source.terrainData.alphamapHeight);
					break;
				}
				case Property.TerrainData_AlphamapLayers:
				{
					_output.SetValue(source.terrainData.alphamapLayers);
					break;
				}
				case Property.TerrainData_AlphamapResolution:
				{
					_output.SetValue(source.terrainData.alphamapResolution);
					break;
				}
				case Property.TerrainData_AlphamapTextureCount:
				{
					_output.SetValue(source.terrainData.alphamapTextureCount);
					break;
				}
				case Property.TerrainData_AlphamapTextures:
				{
					break;
				}
				case Property.TerrainData_AlphamapWidth:
				{
					_output.SetValue(source.terrainData.alphamapWidth);
					break;
				}
				case Property.TerrainData_BaseMapResolution:
				{
					_output.SetValue(source.terrainData.baseMapResolution);
					break;
				}
				// Bounds writes a Bounds value and Size writes a Vector3, unlike the integer and
				// float fields around them.
				case Property.TerrainData_Bounds:
				{
					_output.SetValue(source.terrainData.bounds);
					break;
				}
				case Property.TerrainData_DetailHeight:
				{
					_output.SetValue(source.terrainData.detailHeight);
					break;
				}
				case Property.TerrainData_DetailPatchCount:
				{
					_output.SetValue(source.terrainData.detailPatchCount);
					break;
				}
				case Property.TerrainData_DetailPrototypes:
				{
					break;
				}
				case Property.TerrainData_DetailResolution:
				{
					_output.SetValue(source.terrainData.detailResolution);
					break;
				}
				case Property.TerrainData_DetailResolutionPerPatch:
				{
					_output.SetValue(source.terrainData.detailResolutionPerPatch);
					break;
				}
				case Property.TerrainData_DetailWidth:
				{
					_output.SetValue(source.terrainData.detailWidth);
					break;
				}
				case Property.TerrainData_HeightmapHeight:
				{
					_output.SetValue(source.terrainData.heightmapHeight);
					break;
				}
				case Property.TerrainData_HeightmapResolution:
				{
					_output.SetValue(source.terrainData.heightmapResolution);
					break;
				}
				// HeightmapScale is a Vector3 and HeightmapTexture is an object reference, not a
				// number.
				case Property.TerrainData_HeightmapScale:
				{
					_output.SetValue(source.terrainData.heightmapScale);
					break;
				}
				case Property.TerrainData_HeightmapTexture:
				{
					_output.SetValue(source.terrainData.heightmapTexture);
					break;
				}
				case Property.TerrainData_HeightmapWidth:
				{
					_output.SetValue(source.terrainData.heightmapWidth);
					break;
				}
				case Property.TerrainData_Size:
				{
					_output.SetValue(source.terrainData.size);
					break;
				}
				case Property.TerrainData_TerrainLayers:
				{
					break;
				}
				case Property.TerrainData_Thickness:
				{
					_output.SetValue(source.terrainData.thickness);
					break;
				}
				case Property.TerrainData_TreeInstanceCount:
				{
					_output.SetValue(source.terrainData.treeInstanceCount);
					break;
				}
				case Property.TerrainData_TreeInstances:
				{
					break;
				}
				case Property.TerrainData_TreePrototypes:
				{
					break;
				}
				case Property.TerrainData_WavingGrassAmount:
				{
					_output.SetValue(source.terrainData.wavingGrassAmount);
					break;
				}
				case Property.TerrainData_WavingGrassSpeed:
				{
					_output.SetValue(source.terrainData.wavingGrassSpeed);
					break;
				}
				case Property.TerrainData_WavingGrassStrength:
				{
					_output.SetValue(source.terrainData.wavingGrassStrength);
					break;
				}
				// WavingGrassTint writes a Color, while the other WavingGrass cases write floats.
				case Property.TerrainData_WavingGrassTint:
				{
					_output.SetValue(source.terrainData.wavingGrassTint);
					break;
				}
				// From TopNeighbor on, the cases read the Terrain itself again, following the
				// enum's order.
				case Property.TopNeighbor				:
				{
					_output.SetValue(source.topNeighbor);
					break;
				}
				case Property.TreeBillboardDistance		:
				{
					_output.SetValue(source.treeBillboardDistance);
					break;
				}
				case Property.TreeCrossFadeLength		:
				{
					_output.SetValue(source.treeCrossFadeLength);
					break;
				}
				case Property.TreeDistance				:
				{
					_output.SetValue(source.treeDistance);
					break;
				}
				case Property.TreeLODBiasMultiplier		:
				{
					_output.SetValue(source.treeLODBiasMultiplier);
					break;
				}
				// No default branch follows, so a serialized integer that matches no member passes
				// through the switch without writing.
				case Property.TreeMaximumFullLODCount	:
				{
					_output.SetValue(source.treeMaximumFullLODCount);
					break;
				}
			}
		}
	}
}

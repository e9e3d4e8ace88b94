/*
 * Writes one chosen property of a Terrain, or of the TerrainData asset it references, each time
 * the action runs. OnReset points _target at the Terrain on the same GameObject. OnExecute gets
 * the Terrain from _targetVar, with _target as the fallback. It then switches on _property and
 * assigns a value from _valueVar, passing the serialized field of the matching type as the
 * fallback. Only the value field whose type fits the selected property is read; the other fields
 * keep whatever the inspector stored.
 */
using UnityEngine;

namespace GameFlow
{
	[AddComponentMenu("")]
	[Help("en", "Sets a property of the specified Terrain component.")]
	[Help("es", "Modifica una propiedad del componente Terrain especificado.")]
	public sealed class SetTerrainProperty : Action
	{
		/// <summary>
		/// Unity serializes enum fields by their integer value, so new entries belong at the end.
		/// Inserting or reordering entries would shift every saved _property selection to a
		/// different property. Entries prefixed TerrainData_ are written on the referenced
		/// TerrainData asset, not on the Terrain component.
		/// </summary>
		public enum Property
		{
			AllowAutoConnect,
			BasemapDistance,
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
			LegacyShininess,
			LegacySpecular,
			LightmapIndex,
			LightmapScaleOffset,
			MaterialTemplate,
			MaterialType,
			PatchBoundsMultiplier,
			PreserveTreePrototypeLayers,
			RealtimeLightmapIndex,
			RealtimeLightmapScaleOffset,
			ReflectionProbeUsage,
			TerrainData,
			TerrainData_AlphamapResolution,
			TerrainData_BaseMapResolution,
			TerrainData_DetailPrototypes,
			TerrainData_HeightmapResolution,
			TerrainData_Size,
			TerrainData_TerrainLayers,
			TerrainData_Thickness,
			TerrainData_TreeInstances,
			TerrainData_TreePrototypes,
			TerrainData_WavingGrassAmount,
			TerrainData_WavingGrassSpeed,
			TerrainData_WavingGrassStrength,
			TerrainData_WavingGrassTint,
			TreeBillboardDistance,
			TreeCrossFadeLength,
			TreeDistance,
			TreeLODBiasMultiplier,
			TreeMaximumFullLODCount
		};
		
		/// <summary>
		/// Used when _targetVar is not set.
		/// </summary>
		[SerializeField] Terrain _target;
		/// <summary>
		/// Source for the target Terrain; when it is not set, _target is used instead.
		/// </summary>
		[SerializeField] Variable _targetVar;
		/// <summary>
		/// Picks exactly one case of the switch in OnExecute; every other property of the terrain
		/// is left as it is.
		/// </summary>
		[SerializeField] Property _property;
		/// <summary>
		/// The bool, int, float and vector fields are shared by every property of that type. For
		/// example, 500 entered for BasemapDistance becomes the value for TreeDistance if _property
		/// is changed to it, because both read _floatValue.
		/// </summary>
		[SerializeField] bool _boolValue;
		[SerializeField] int _intValue;
		[SerializeField] float _floatValue;
		[SerializeField] Vector3 _vector3Value;
		[SerializeField] Vector4 _vector4Value;
		/// <summary>
		/// Enum-typed fallbacks come back from GetValue in a form that needs an explicit cast to
		/// the property's type, as in the ShadowCastingMode case.
		/// </summary>
		[SerializeField] UnityEngine.Rendering.ShadowCastingMode _shadowCastingModeValue;
		[SerializeField] TerrainRenderFlags _terrainRenderFlagsValue;
		[SerializeField] Color _colorValue;
		[SerializeField] Material _materialValue;
		[SerializeField] Terrain.MaterialType _materialTypeValue;
		[SerializeField] TerrainData _terrainDataValue;
		[SerializeField] UnityEngine.Rendering.ReflectionProbeUsage _reflectionProbeUsageValue;
		/// <summary>
		/// Optional source for the value; the typed field matching _property is passed to it as the
		/// fallback.
		/// </summary>
		[SerializeField] Variable _valueVar;

		/// <summary>
		/// Defaults the target to a Terrain on this GameObject; _target becomes null when there is
		/// none.
		/// </summary>
		protected override void OnReset()
		{
			_target = gameObject.GetComponent<Terrain>();
		}

		protected override void OnExecute()
		{
			// Returns without changing anything when neither the variable nor the direct reference
			// yields a Terrain.
			Terrain t = _targetVar.GetComponent<Terrain>(_target);
			if(t == null) {
				return;
			}

			// A _property value without a case leaves the terrain untouched.
			switch(_property) {
			case Property.AllowAutoConnect: t.allowAutoConnect = _valueVar.GetValue(_boolValue); break;
			case Property.BasemapDistance: t.basemapDistance = _valueVar.GetValue(_floatValue); break;
			case Property.ShadowCastingMode: t.shadowCastingMode = (UnityEngine.Rendering.ShadowCastingMode)_valueVar.GetValue(_shadowCastingModeValue); break;
			case Property.CollectDetailPatches: t.collectDetailPatches = _valueVar.GetValue(_boolValue); break;
			case Property.DetailObjectDensity: t.detailObjectDensity = _valueVar.GetValue(_floatValue); break;
			case Property.DetailObjectDistance: t.detailObjectDistance = _valueVar.GetValue(_floatValue); break;
			case Property.DrawHeightmap: t.drawHeightmap = _valueVar.GetValue(_boolValue); break;
			case Property.DrawInstanced: t.drawInstanced = _valueVar.GetValue(_boolValue); break;
			case Property.DrawTreesAndFoliage: t.drawTreesAndFoliage = _valueVar.GetValue(_boolValue); break;
			case Property.EditorRenderFlags: t.editorRenderFlags = (TerrainRenderFlags)_valueVar.GetValue(_terrainRenderFlagsValue); break;
			case Property.FreeUnusedRenderingResources: t.freeUnusedRenderingResources = _valueVar.GetValue(_boolValue); break;
			case Property.GroupingID: t.groupingID = _valueVar.GetValue(_intValue); break;
			case Property.HeightmapMaximumLOD: t.heightmapMaximumLOD = _valueVar.GetValue(_intValue); break;
			case Property.HeightmapPixelError: t.heightmapPixelError = _valueVar.GetValue(_floatValue); break;
			case Property.LegacyShininess: t.legacyShininess = _valueVar.GetValue(_floatValue); break;
			case Property.LegacySpecular: t.legacySpecular = _valueVar.GetValue(_colorValue); break;
			case Property.LightmapIndex: t.lightmapIndex = _valueVar.GetValue(_intValue); break;
			case Property.LightmapScaleOffset: t.lightmapScaleOffset = _valueVar.GetValue(_vector4Value); break;
			// Object references use the generic GetValue<T> overload, so the result is already
			// typed as Material and needs no cast.
			case Property.MaterialTemplate: t.materialTemplate = _valueVar.GetValue<Material>(_materialValue); break;
			case Property.MaterialType: t.materialType = (Terrain.MaterialType)_valueVar.GetValue(_materialTypeValue); break;
			case Property.PatchBoundsMultiplier: t.patchBoundsMultiplier = _valueVar.GetValue(_vector3Value); break;
			case Property.PreserveTreePrototypeLayers: t.preserveTreePrototypeLayers = _valueVar.GetValue(_boolValue); break;
			case Property.RealtimeLightmapIndex: t.realtimeLightmapIndex = _valueVar.GetValue(_intValue); break;
			case Property.RealtimeLightmapScaleOffset: t.realtimeLightmapScaleOffset = _valueVar.GetValue(_vector4Value); break;
			case Property.ReflectionProbeUsage: t.reflectionProbeUsage = (UnityEngine.Rendering.ReflectionProbeUsage)_valueVar.GetValue(_reflectionProbeUsageValue); break;
			// Replacing the asset also changes which TerrainData the TerrainData_ cases below
			// write to on later runs.
			case Property.TerrainData: t.terrainData = _valueVar.GetValue<TerrainData>(_terrainDataValue); break;
			// These cases write through t.terrainData, so any other Terrain that references the
			// same asset sees the change too.
			case Property.TerrainData_AlphamapResolution: t.terrainData.alphamapResolution = _valueVar.GetValue(_intValue); break;
			case Property.TerrainData_BaseMapResolution: t.terrainData.baseMapResolution = _valueVar.GetValue(_intValue); break;
			case Property.TerrainData_DetailPrototypes: break;
			case Property.TerrainData_HeightmapResolution: t.terrainData.heightmapResolution = _valueVar.GetValue(_intValue); break;
			// Size takes a Vector3 from _vector3Value, the same field that PatchBoundsMultiplier
			// reads.
			case Property.TerrainData_Size: t.terrainData.size = _valueVar.GetValue(_vector3Value); break;
			case Property.TerrainData_TerrainLayers: break;
			case Property.TerrainData_Thickness: t.terrainData.thickness = _valueVar.GetValue(_floatValue); break;
			case Property.TerrainData_TreeInstances: break;
			case Property.TerrainData_TreePrototypes: break;
			case Property.TerrainData_WavingGrassAmount: t.terrainData.wavingGrassAmount = _valueVar.GetValue(_floatValue); break;
			case Property.TerrainData_WavingGrassSpeed: t.terrainData.wavingGrassSpeed = _valueVar.GetValue(_floatValue); break;
			case Property.TerrainData_WavingGrassStrength: t.terrainData.wavingGrassStrength = _valueVar.GetValue(_floatValue); break;
			case Property.TerrainData_WavingGrassTint: t.terrainData.wavingGrassTint = _valueVar.GetValue(_colorValue); break;
			case Property.TreeBillboardDistance: t.treeBillboardDistance = _valueVar.GetValue(_floatValue); break;
			case Property.TreeCrossFadeLength: t.treeCrossFadeLength = _valueVar.GetValue(_floatValue); break;
			case Property.TreeDistance: t.treeDistance = _valueVar.GetValue(_floatValue); break;
			case Property.TreeLODBiasMultiplier: t.treeLODBiasMultiplier = _valueVar.GetValue(_floatValue); break;
			// Reads _intValue, like GroupingID, HeightmapMaximumLOD and the lightmap indices.
			case Property.TreeMaximumFullLODCount: t.treeMaximumFullLODCount = _valueVar.GetValue(_intValue); break;
			}
		}
	}
}

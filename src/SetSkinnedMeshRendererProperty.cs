/*
 * Sets one property of a SkinnedMeshRenderer when the action executes. The target comes from
 * _targetVar with _target passed in, and the value comes from _valueVar with the serialized field
 * for the chosen property passed in. A null target ends the call with no change. Enum-typed
 * properties are cast after GetValue, object references are narrowed with as, and transform
 * references are resolved as components.
 */
using UnityEngine;
using UnityEngine.Rendering;

namespace GameFlow {
    [AddComponentMenu("")]
    [Help("en", "Sets a property of the specified SkinnedMeshRenderer.")]
    [Help("es", "Modifica una propiedad del componente SkinnedMeshRenderer especificado.")]
    public sealed class SetSkinnedMeshRendererProperty : Action {
        /// <summary>
        /// Unity stores enum fields by integer value, so inserting a member before existing ones
        /// would change what saved actions refer to.
        /// </summary>
        public enum Property {
            Bones,
            Enabled,
            LightmapIndex,
            LightmapScaleOffset,
            LocalBounds,
            Material,
            Materials,
            ProbeAnchor,
            Quality,
            RealtimeLightmapScaleOffset,
            ReceiveShadows,
            ReflectionProbeUsage,
            RootBone,
            ShadowCastingMode,
            SharedMaterial,
            SharedMaterials,
            SharedMesh,
            SortingLayerID,
            SortingLayerName,
            SortingOrder,
            UpdateWhenOffscreen,
            LightProbeUsage
        }
        [SerializeField] SkinnedMeshRenderer _target;
        [SerializeField] Variable _targetVar;
        /// <summary>
        /// Defaults to Enabled, so a freshly added action sets the renderer's enabled flag until
        /// another property is picked.
        /// </summary>
        [SerializeField] Property _property = Property.Enabled;
        [SerializeField] bool _enabledValue;
        [SerializeField] int _lightmapIndexValue;
        [SerializeField] Vector4 _lightmapScaleOffsetValue;
        [SerializeField] Bounds _localBoundsValue;
        [SerializeField] Material _materialValue;
        [SerializeField] Transform _probeAnchorValue;
        [SerializeField] SkinQuality _qualityValue;
        [SerializeField] Vector4 _realtimeLightmapScaleOffsetValue;
        [SerializeField] bool _receiveShadowsValue;
        [SerializeField] ReflectionProbeUsage _reflectionProbeUsageValue;
        [SerializeField] Transform _rootBoneValue;
        [SerializeField] ShadowCastingMode _shadowCastingModeValue;
        [SerializeField] Material _sharedMaterialValue;
        [SerializeField] Mesh _sharedMeshValue;
        [SerializeField] int _sortingLayerIDValue;
        [SerializeField] string _sortingLayerNameValue;
        [SerializeField] int _sortingOrderValue;
        [SerializeField] bool _updateWhenOffscreenValue;
        [SerializeField] LightProbeUsage _lightProbeUsageValue;
        [SerializeField] Variable _valueVar;
        /// <summary>
        /// Defaults the target to a SkinnedMeshRenderer on the same GameObject.
        /// </summary>
        protected override void OnReset() {
            _target = gameObject.GetComponent<SkinnedMeshRenderer>();
        }
        protected override void OnExecute() {
            var obj = _targetVar.GetComponent<SkinnedMeshRenderer>(_target);
            // Returns before any value is read when no renderer resolves.
            if (obj == null) return;
            switch (_property) {
                case Property.Enabled: obj.enabled = _valueVar.GetValue(_enabledValue); break;
                case Property.LightmapIndex: obj.lightmapIndex = _valueVar.GetValue(_lightmapIndexValue); break;
                // The Vector4 holds scale in x and y and offset in z and w; for example, (0.5,
                // 0.5, 0.25, 0) maps the renderer to half the lightmap, shifted a quarter across.
                case Property.LightmapScaleOffset: obj.lightmapScaleOffset = _valueVar.GetValue(_lightmapScaleOffsetValue); break;
                case Property.LocalBounds: obj.localBounds = _valueVar.GetValue(_localBoundsValue); break;
                // A value that is not a Material becomes null through as and clears the slot;
                // SharedMaterial below instead targets the asset shared by every renderer that
                // uses it.
                case Property.Material: obj.material = _valueVar.GetValue(_materialValue) as Material; break;
                // Probe anchor and root bone are resolved as Transform components rather than read
                // through GetValue.
                case Property.ProbeAnchor: obj.probeAnchor = _valueVar.GetComponent<Transform>(_probeAnchorValue); break;
                // Quality limits how many bones affect each vertex; the cast converts the GetValue
                // result to SkinQuality.
                case Property.Quality: obj.quality = (SkinQuality)_valueVar.GetValue(_qualityValue); break;
                case Property.RealtimeLightmapScaleOffset: obj.realtimeLightmapScaleOffset = _valueVar.GetValue(_realtimeLightmapScaleOffsetValue); break;
                case Property.ReceiveShadows: obj.receiveShadows = _valueVar.GetValue(_receiveShadowsValue); break;
                case Property.ReflectionProbeUsage: obj.reflectionProbeUsage = (ReflectionProbeUsage)_valueVar.GetValue(_reflectionProbeUsageValue); break;
                case Property.RootBone: obj.rootBone = _valueVar.GetComponent<Transform>(_rootBoneValue); break;
                case Property.ShadowCastingMode: obj.shadowCastingMode = (ShadowCastingMode)_valueVar.GetValue(_shadowCastingModeValue); break;
                case Property.SharedMaterial: obj.sharedMaterial = _valueVar.GetValue(_sharedMaterialValue) as Material; break;
                // The new mesh's bone weights must match this renderer's bones for skinning to
                // look right.
                case Property.SharedMesh: obj.sharedMesh = _valueVar.GetValue(_sharedMeshValue) as Mesh; break;
                // The sorting layer can be set either by ID or by name; both write the same
                // setting, so whichever action runs last wins.
                case Property.SortingLayerID: obj.sortingLayerID = _valueVar.GetValue(_sortingLayerIDValue); break;
                case Property.SortingLayerName: obj.sortingLayerName = _valueVar.GetValue(_sortingLayerNameValue); break;
                case Property.SortingOrder: obj.sortingOrder = _valueVar.GetValue(_sortingOrderValue); break;
                // When true, the renderer keeps skinning while off screen instead of relying on
                // localBounds for culling.
                case Property.UpdateWhenOffscreen: obj.updateWhenOffscreen = _valueVar.GetValue(_updateWhenOffscreenValue); break;
                case Property.LightProbeUsage: obj.lightProbeUsage = (LightProbeUsage)_valueVar.GetValue(_lightProbeUsageValue); break;
            }
        }
    }
}

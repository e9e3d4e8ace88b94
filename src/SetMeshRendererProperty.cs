/*
 * Writes one chosen property of a MeshRenderer, taking the value from an inspector field or from a
 * Variable. _property picks the property. The switch then reads only that property's *Value field,
 * through _valueVar.GetValue or _valueVar.GetComponent, and ignores every other *Value field on
 * that run. The renderer comes from _targetVar with _target passed in, and OnReset seeds _target
 * from the action's own GameObject.
 */
using UnityEngine;
using UnityEngine.Rendering;

namespace GameFlow
{
    [Help("en", "Sets a property of the specified MeshRenderer.")]
    [Help("es", "Modifica una propiedad del componente MeshRenderer especificado.")]
    [AddComponentMenu("")]
    public sealed class SetMeshRendererProperty : Action
    {
        /// <summary>
        /// Chooses which renderer property OnExecute assigns. The members have no explicit numbers,
        /// so their order fixes the integers stored for saved actions, and reordering or inserting
        /// members changes what existing actions set.
        /// </summary>
        public enum Property
        {
            AdditionalVertexStreams,
            Enabled,
            LightmapIndex,
            LightmapScaleOffset,
            Material,
            Materials,
            ProbeAnchor,
            RealtimeLightmapScaleOffset,
            ReceiveShadows,
            ReflectionProbeUsage,
            ShadowCastingMode,
            SharedMaterial,
            SharedMaterials,
            SortingLayerID,
            SortingLayerName,
            SortingOrder,
            LightProbeUsage
        }

        [SerializeField]
        MeshRenderer _target;

        [SerializeField]
        Variable _targetVar;

        [SerializeField]
        Property _property;

        /// <summary>
        /// These inspector values hold one per property, and only the field matching _property is
        /// read on a given execution.
        /// </summary>
        [SerializeField]
        Mesh _additionalVertexStreamsValue;

        [SerializeField]
        bool _enabledValue;

        [SerializeField]
        int _lightmapIndexValue;

        [SerializeField]
        Vector4 _lightmapScaleOffsetValue;

        [SerializeField]
        Material _materialValue;

        [SerializeField]
        Transform _probeAnchorValue;

        [SerializeField]
        Vector4 _realtimeLightmapScaleOffsetValue;

        [SerializeField]
        bool _receiveShadowsValue;

        [SerializeField]
        ReflectionProbeUsage _reflectionProbeUsageValue;

        [SerializeField]
        ShadowCastingMode _shadowCastingModeValue;

        [SerializeField]
        Material _sharedMaterialValue;

        [SerializeField]
        int _sortingLayerIDValue;

        [SerializeField]
        string _sortingLayerNameValue;

        [SerializeField]
        int _sortingOrderValue;

        [SerializeField]
        LightProbeUsage _lightProbeUsageValue;

        /// <summary>
        /// One Variable serves every property. In the Mesh and Material cases, a result of another
        /// type becomes null through the as cast.
        /// </summary>
        [SerializeField]
        Variable _valueVar;

        protected override void OnReset()
        {
            // Seeds the target with the MeshRenderer on this action's own GameObject, or null when
            // it has none.
            _target = gameObject.GetComponent<MeshRenderer>();
        }

        protected override void OnExecute()
        {
            var renderer = _targetVar.GetComponent<MeshRenderer>(_target);
            // Without a resolved renderer, the action returns and changes nothing.
            if (renderer == null)
                return;

            switch (_property)
                {
                case Property.AdditionalVertexStreams:
                    // The as cast turns a result that is not a Mesh into null, and that null is
                    // then assigned.
                    renderer.additionalVertexStreams = _valueVar.GetValue(_additionalVertexStreamsValue) as Mesh;
                    break;

                case Property.Enabled:
                    renderer.enabled = _valueVar.GetValue(_enabledValue);
                    break;

                case Property.LightmapIndex:
                    renderer.lightmapIndex = _valueVar.GetValue(_lightmapIndexValue);
                    break;

                case Property.LightmapScaleOffset:
                    renderer.lightmapScaleOffset = _valueVar.GetValue(_lightmapScaleOffsetValue);
                    break;

                case Property.Material:
                    // Assigning material gives this renderer its own material instance, whereas
                    // the SharedMaterial case replaces the material other renderers may share.
                    renderer.material = _valueVar.GetValue(_materialValue) as Material;
                    break;

                case Property.ProbeAnchor:
                    // The probe anchor is resolved as a Transform component through _valueVar
                    // rather than read as a plain value, as are the OffMeshLink endpoints
                    // elsewhere.
                    renderer.probeAnchor = _valueVar.GetComponent<Transform>(_probeAnchorValue);
                    break;

                case Property.RealtimeLightmapScaleOffset:
                    renderer.realtimeLightmapScaleOffset = _valueVar.GetValue(_realtimeLightmapScaleOffsetValue);
                    break;

                case Property.ReceiveShadows:
                    renderer.receiveShadows = _valueVar.GetValue(_receiveShadowsValue);
                    break;

                case Property.ReflectionProbeUsage:
                    // The Variable's result is cast back to the enum type, and the
                    // ShadowCastingMode and LightProbeUsage cases follow the same pattern.
                    renderer.reflectionProbeUsage = (ReflectionProbeUsage)_valueVar.GetValue(_reflectionProbeUsageValue);
                    break;

                case Property.ShadowCastingMode:
                    renderer.shadowCastingMode = (ShadowCastingMode)_valueVar.GetValue(_shadowCastingModeValue);
                    break;

                case Property.SharedMaterial:
                    renderer.sharedMaterial = _valueVar.GetValue(_sharedMaterialValue) as Material;
                    break;

                case Property.SortingLayerID:
                    renderer.sortingLayerID = _valueVar.GetValue(_sortingLayerIDValue);
                    break;

                case Property.SortingLayerName:
                    renderer.sortingLayerName = _valueVar.GetValue(_sortingLayerNameValue);
                    break;

                case Property.SortingOrder:
                    renderer.sortingOrder = _valueVar.GetValue(_sortingOrderValue);
                    break;

                case Property.LightProbeUsage:
                    renderer.lightProbeUsage = (LightProbeUsage)_valueVar.GetValue(_lightProbeUsageValue);
                    break;

                default: break;
            }
        }
    }
}

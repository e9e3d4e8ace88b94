/*
 * This action writes one member of a LineRenderer, chosen by _property, on a component resolved
 * from _targetVar and _target. OnReset fills the target with the LineRenderer on the same
 * GameObject, and OnExecute returns early when none resolves. Each case reads its value through
 * _valueVar from the serialized field of matching type. Enum values are cast back explicitly, and
 * object values are cast with as. UseWorldSpace is the only handled member specific to
 * LineRenderer; the other handled members are general Renderer settings.
 */
using UnityEngine;
using UnityEngine.Rendering;

namespace GameFlow
{
    // Properties ____________________________________________________________________
    [Help("en", "Sets a property of the specified LineRenderer.")]
    [Help("es", "Modifica una propiedad del componente LineRenderer especificado.")]
    [AddComponentMenu("")]
    public sealed class SetLineRendererProperty : Action
    {
        public enum Property
        {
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
            LightProbeUsage,
            UseWorldSpace
        }
        [SerializeField]
        private LineRenderer _target;
        [SerializeField]
        private Variable _targetVar;
        [SerializeField]
        private Property _property;
        [SerializeField]       
        private bool _enabledValue;
        [SerializeField]       
        private int _lightmapIndexValue;
        [SerializeField]       
        private Vector4 _lightmapScaleOffsetValue;
        [SerializeField]       
        private Material _materialValue;
        [SerializeField]
        private Transform _probeAnchorValue;
        [SerializeField]       
        private Vector4 _realtimeLightmapScaleOffsetValue;
        [SerializeField]       
        private bool _receiveShadowsValue;
        [SerializeField]
        private UnityEngine.Rendering.ReflectionProbeUsage _reflectionProbeUsageValue;
        [SerializeField]       
        private UnityEngine.Rendering.ShadowCastingMode _shadowCastingModeValue;
        [SerializeField]
        private Material _sharedMaterialValue;
        [SerializeField]
        private int _sortingLayerIDValue;
        /// <summary>
        /// Sorting can be set by layer ID or by layer name. Each has its own field and enum member,
        /// and a run writes only the selected one.
        /// </summary>
        [SerializeField]       
        private string _sortingLayerNameValue;
        [SerializeField]
        private int _sortingOrderValue;
        [SerializeField]       
        private LightProbeUsage _lightProbeUsageValue;
        [SerializeField]
        private bool _useWorldSpaceValue;
        [SerializeField]
        private Variable _valueVar;

        protected override void OnReset()
        {
            _target = gameObject.GetComponent<LineRenderer>();
        }
        
        protected override void OnExecute()
        {
            LineRenderer r = _targetVar.GetComponent(_target);

            if (r == null)
            {
                return;
            }

            switch (_property)
            {
                case Property.Enabled:
                    // Setting enabled to false stops the line from being drawn while the component
                    // stays in place.
                    r.enabled = _valueVar.GetValue(_enabledValue);
                    break;
                case Property.LightmapIndex:
                    r.lightmapIndex = _valueVar.GetValue(_lightmapIndexValue);
                    break;
                case Property.LightmapScaleOffset:
                    r.lightmapScaleOffset = _valueVar.GetValue(_lightmapScaleOffsetValue);
                    break;
                case Property.Material:
                    // material and sharedMaterial are separate cases with separate fields. Both
                    // assign null when the value is not a Material.
                    r.material = _valueVar.GetValue(_materialValue) as Material;
                    break;
                case Property.ProbeAnchor:
                    // probeAnchor is read with GetComponent rather than GetValue because the value
                    // is a Transform component.
                    r.probeAnchor = _valueVar.GetComponent(_probeAnchorValue);
                    break;
                case Property.RealtimeLightmapScaleOffset:
                    r.realtimeLightmapScaleOffset = _valueVar.GetValue(_realtimeLightmapScaleOffsetValue);
                    break;
                case Property.ReceiveShadows:
                    r.receiveShadows = _valueVar.GetValue(_receiveShadowsValue);
                    break;
                case Property.ReflectionProbeUsage:
                    // Enum settings are cast back to their Unity type after reading, and this code
                    // does not validate the numeric value.
                    r.reflectionProbeUsage = (UnityEngine.Rendering.ReflectionProbeUsage)_valueVar.GetValue(_reflectionProbeUsageValue);
                    break;
                case Property.ShadowCastingMode:
                    r.shadowCastingMode = (UnityEngine.Rendering.ShadowCastingMode)_valueVar.GetValue(_shadowCastingModeValue);
                    break;
                case Property.SharedMaterial:
                    r.sharedMaterial = _valueVar.GetValue(_sharedMaterialValue) as Material;
                    break;
                case Property.SortingLayerID:
                    r.sortingLayerID = _valueVar.GetValue(_sortingLayerIDValue);
                    break;
                case Property.SortingLayerName:
                    // The name is passed to the renderer exactly as read, with no lookup or check
                    // in this code.
                    r.sortingLayerName = _valueVar.GetValue(_sortingLayerNameValue);
                    break;
                case Property.SortingOrder:
                    r.sortingOrder = _valueVar.GetValue(_sortingOrderValue);
                    break;
                case Property.LightProbeUsage:
                    r.lightProbeUsage = (LightProbeUsage)_valueVar.GetValue(_lightProbeUsageValue);
                    break;
                case Property.UseWorldSpace:
                    // When useWorldSpace is true, the line's positions are taken as world
                    // coordinates. When it is false, they are local to the LineRenderer's
                    // Transform.
                    r.useWorldSpace = _valueVar.GetValue(_useWorldSpaceValue);
                    break;
            }
        }
    }
}

/*
 * Reads one chosen property of a SkinnedMeshRenderer and writes it to the function's output. The
 * renderer comes from `_sourceVar.GetComponent`, which is given the inspector-assigned `_source`.
 * A switch on `_property` then copies the matching renderer property into `_output`. If no
 * renderer is resolved, execution stops and nothing is written.
 */
using UnityEngine;

namespace GameFlow
{
    /// <summary>
    /// The Help attributes hold the English and Spanish descriptions, keyed by language code.
    /// AddComponentMenu with an empty string hides this component from Unity's Add Component menu.
    /// </summary>
    [Help("en", "Gets a property of the specified SkinnedMeshRenderer component.")]
    [Help("es", "Lee una propiedad del componente SkinnedMeshRenderer especificado.")]
    [AddComponentMenu("")]
    public sealed class GetSkinnedMeshRendererProperty : Function
    {
        /// <summary>
        /// Unity serializes the selected member by its integer value. Inserting or reordering
        /// members here changes which property existing saved functions read, so add new members
        /// only at the end.
        /// </summary>
        public enum Property
        {
            Bones,
            Bounds,
            Enabled,
            IsPartOfStaticBatch,
            IsVisible,
            LightmapIndex,
            LightmapScaleOffset,
            LocalBounds,
            LocalToWorldMatrix,
            Material,
            Materials,
            ProbeAnchor,
            Quality,
            RealtimeLightmapIndex,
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
            LightProbeUsage,
            WorldToLocalMatrix,
        }

        /// <summary>
        /// Inspector-assigned renderer, passed to `_sourceVar.GetComponent` each time the function
        /// executes.
        /// </summary>
        [SerializeField]
        private SkinnedMeshRenderer _source = null;
        /// <summary>
        /// Variable through which the renderer is resolved at execution time.
        /// </summary>
        [SerializeField]
        private Variable _sourceVar = null;
        /// <summary>
        /// Which renderer property the switch in OnExecute copies to the output.
        /// </summary>
        [SerializeField]
        private Property _property = Property.Bones;

        /// <summary>
        /// Prefills `_source` with the SkinnedMeshRenderer on this same GameObject. If there is
        /// none, GetComponent returns null and the field stays empty.
        /// </summary>
        protected override void OnReset()
        {
            _source = gameObject.GetComponent<SkinnedMeshRenderer>();
        }

        protected override void OnExecute()
        {
            // The renderer is resolved on every execution, not cached, so a change to the variable
            // between runs is picked up.
            var src = _sourceVar.GetComponent<SkinnedMeshRenderer>(_source);
            // Unity objects compare equal to null once destroyed, so a destroyed renderer also
            // takes this early return.
            if (src == null)
            {
                return;
            }
            switch (_property)
            {
                case Property.Bounds:
                    _output.SetValue(src.bounds);
                    break;
                case Property.Enabled:
                    _output.SetValue(src.enabled);
                    break;
                case Property.IsPartOfStaticBatch:
                    _output.SetValue(src.isPartOfStaticBatch);
                    break;
                case Property.IsVisible:
                    _output.SetValue(src.isVisible);
                    break;
                case Property.LightmapIndex:
                    _output.SetValue(src.lightmapIndex);
                    break;
                case Property.LightmapScaleOffset:
                    _output.SetValue(src.lightmapScaleOffset);
                    break;
                case Property.LocalBounds:
                    _output.SetValue(src.localBounds);
                    break;
                case Property.Material:
                    // Reading `material` makes Unity create a per-renderer copy of the material if
                    // one does not exist yet. `SharedMaterial` below returns the asset without
                    // doing this.
                    _output.SetValue(src.material);
                    break;
                case Property.ProbeAnchor:
                    _output.SetValue(src.probeAnchor);
                    break;
                case Property.Quality:
                    _output.SetValue(src.quality);
                    break;
                case Property.RealtimeLightmapIndex:
                    _output.SetValue(src.realtimeLightmapIndex);
                    break;
                case Property.RealtimeLightmapScaleOffset:
                    _output.SetValue(src.realtimeLightmapScaleOffset);
                    break;
                case Property.ReceiveShadows:
                    _output.SetValue(src.receiveShadows);
                    break;
                case Property.ReflectionProbeUsage:
                    _output.SetValue(src.reflectionProbeUsage);
                    break;
                case Property.RootBone:
                    _output.SetValue(src.rootBone);
                    break;
                case Property.ShadowCastingMode:
                    _output.SetValue(src.shadowCastingMode);
                    break;
                case Property.SharedMaterial:
                    // Returns the material asset shared by every renderer that uses it, with no
                    // per-renderer copy created.
                    _output.SetValue(src.sharedMaterial);
                    break;
                case Property.SharedMesh:
                    _output.SetValue(src.sharedMesh);
                    break;
                case Property.SortingLayerID:
                    _output.SetValue(src.sortingLayerID);
                    break;
                case Property.SortingLayerName:
                    // The name form of the sorting layer, which is a string. `SortingLayerID`
                    // above gives the numeric ID of the same layer.
                    _output.SetValue(src.sortingLayerName);
                    break;
                case Property.SortingOrder:
                    _output.SetValue(src.sortingOrder);
                    break;
                case Property.UpdateWhenOffscreen:
                    _output.SetValue(src.updateWhenOffscreen);
                    break;
                case Property.LightProbeUsage:
                    _output.SetValue(src.lightProbeUsage);
                    break;
            }
        }
    }
}

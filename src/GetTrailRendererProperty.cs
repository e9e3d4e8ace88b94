/*
 * Reads one property of a TrailRenderer and writes it to _output each time the block executes. The
 * renderer is taken from _sourceVar with _source as the fallback, and _source defaults to the
 * TrailRenderer on the block's own GameObject. Without a renderer the output is left unchanged.
 * Most members are properties TrailRenderer inherits from Renderer, such as bounds, lightmapping,
 * shadows and sorting; the rest describe the trail itself.
 */
using UnityEngine;

namespace GameFlow
{
    /// <summary>
    /// Gets properties from <see cref="UnityEngine.TrailRenderer"/> component.
    /// </summary>
    [AddComponentMenu("")]
    [Help("en", "Gets a property of the specified TrailRenderer component.")]
    [Help("es", "Lee una propiedad del componente TrailRenderer especificado.")]
    public sealed class GetTrailRendererProperty : Function
    {
        /// <summary>
        /// TrailRenderer properties.
        /// </summary>
        public enum Property
        {
            /// <summary>
            /// Unity saves _property as the member's integer, so members are matched by position.
            /// Moving LightProbeUsage or Emitting, or inserting a member before them, changes what
            /// saved blocks read.
            /// </summary>
            Autodestruct,
            Bounds,
            Enabled,
            EndWidth,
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
            StartWidth,
            Time,
            LightProbeUsage,
            WorldToLocalMatrix,
            Emitting,
        }

        /// <summary>
        /// TrailRenderer component to get the property from.
        /// </summary>
        [SerializeField]
        private TrailRenderer _source = null;

        /// <summary>
        /// Source.
        /// </summary>
        [SerializeField]
        private Variable _sourceVar = null;

        /// <summary>
        /// TrailRenderer property to get.
        /// </summary>
        [SerializeField]
        private Property _property = Property.Autodestruct;
        
        #region Function implementation
        /// <summary>
        /// Fills _source from this GameObject on reset; GetComponent returns null when the
        /// GameObject has no TrailRenderer.
        /// </summary>
        protected override void OnReset()
        {
            _source = gameObject.GetComponent<TrailRenderer>();
        }

        /// <summary>
        /// Gets the value.
        /// </summary>
        protected override void OnExecute()
        {
            // Resolved on every run rather than cached, so a change to _sourceVar applies from the
            // next execution.
            var trail = _sourceVar.GetComponent<TrailRenderer>(_source);
            if (trail == null)
                return;
            
            switch (_property)
            {
            case GetTrailRendererProperty.Property.Autodestruct:
                _output.SetValue(trail.autodestruct);
                break;
            // Bounds is the world-space axis-aligned box around the trail, written as a Bounds
            // value.
            case GetTrailRendererProperty.Property.Bounds:
                _output.SetValue(trail.bounds);
                break;
            case GetTrailRendererProperty.Property.Enabled:
                _output.SetValue(trail.enabled);
                break;
            case GetTrailRendererProperty.Property.EndWidth:
                _output.SetValue(trail.endWidth);
                break;
            case GetTrailRendererProperty.Property.IsPartOfStaticBatch:
                _output.SetValue(trail.isPartOfStaticBatch);
                break;
            case GetTrailRendererProperty.Property.IsVisible:
                _output.SetValue(trail.isVisible);
                break;
            // LightmapIndex and LightmapScaleOffset describe the baked lightmap the renderer uses;
            // the Realtime pair describes its realtime lightmap.
            case GetTrailRendererProperty.Property.LightmapIndex:
                _output.SetValue(trail.lightmapIndex);
                break;
            case GetTrailRendererProperty.Property.LightmapScaleOffset:
                _output.SetValue(trail.lightmapScaleOffset);
                break;
            // Reading material gives this renderer its own material instance in place of the
            // shared one, whereas SharedMaterial returns the asset that other renderers may also
            // use.
            case GetTrailRendererProperty.Property.Material:
                _output.SetValue(trail.material);
                break;
            case GetTrailRendererProperty.Property.ProbeAnchor:
                _output.SetValue(trail.probeAnchor);
                break;
            case GetTrailRendererProperty.Property.RealtimeLightmapIndex:
                _output.SetValue(trail.realtimeLightmapIndex);
                break;
            case GetTrailRendererProperty.Property.RealtimeLightmapScaleOffset:
                _output.SetValue(trail.realtimeLightmapScaleOffset);
                break;
            case GetTrailRendererProperty.Property.ReceiveShadows:
                _output.SetValue(trail.receiveShadows);
                break;
            case GetTrailRendererProperty.Property.ReflectionProbeUsage:
                _output.SetValue(trail.reflectionProbeUsage);
                break;
            case GetTrailRendererProperty.Property.ShadowCastingMode:
                _output.SetValue(trail.shadowCastingMode);
                break;
            case GetTrailRendererProperty.Property.SharedMaterial:
                _output.SetValue(trail.sharedMaterial);
                break;
            // SortingLayerID is the layer's numeric id and SortingLayerName is its name;
            // SortingOrder orders renderers within that layer.
            case GetTrailRendererProperty.Property.SortingLayerID:
                _output.SetValue(trail.sortingLayerID);
                break;
            case GetTrailRendererProperty.Property.SortingLayerName:
                _output.SetValue(trail.sortingLayerName);
                break;
            case GetTrailRendererProperty.Property.SortingOrder:
                _output.SetValue(trail.sortingOrder);
                break;
            case GetTrailRendererProperty.Property.StartWidth:
                _output.SetValue(trail.startWidth);
                break;
            // Time is the lifetime in seconds of each trail point, so a trail moving at 4 units
            // per second with time 0.5 is about 2 units long.
            case GetTrailRendererProperty.Property.Time:
                _output.SetValue(trail.time);
                break;
            case GetTrailRendererProperty.Property.LightProbeUsage:
                _output.SetValue(trail.lightProbeUsage);
                break;
            // Emitting tells whether new points are currently being added; existing points still
            // fade out while it is false.
            case GetTrailRendererProperty.Property.Emitting:
                _output.SetValue(trail.emitting);
                break;
            }
        }
        #endregion
    }
}

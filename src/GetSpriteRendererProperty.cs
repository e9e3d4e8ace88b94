/*
 * Reads one chosen property of a SpriteRenderer and writes it to the function's output. The
 * renderer comes from `_sourceVar.GetComponent`, given the inspector-assigned `_source`. A switch
 * on `_property` copies the matching renderer property into `_output`. The cases are in
 * alphabetical order rather than enum order, which does not affect the result. If no renderer is
 * resolved, nothing is written.
 */
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Gets a property of the specified SpriteRenderer component.")]
    [Help("es", "Lee una propiedad del componente SpriteRenderer especificado.")]
    [AddComponentMenu("")]
    public sealed class GetSpriteRendererProperty : Function
    {
        /// <summary>
        /// Unity serializes the selected member by its integer value. The members after
        /// `WorldToLocalMatrix` sit at the end, so that existing saved selections keep their
        /// meaning. Any new member must also go at the end.
        /// </summary>
        public enum Property
        {
            Bounds,
            Color,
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
            Sprite,
            LightProbeUsage,
            WorldToLocalMatrix,
            AdaptiveModeThreshold,
            DrawMode,
            FlipX,
            FlipY,
            MaskInteraction,
            Size,
            TileMode,
        }

        /// <summary>
        /// Inspector-assigned renderer, handed to `_sourceVar.GetComponent` on each execution.
        /// </summary>
        [SerializeField]
        private SpriteRenderer _source = null;
        /// <summary>
        /// Variable through which the renderer is resolved at run time.
        /// </summary>
        [SerializeField]
        private Variable _sourceVar = null;
        /// <summary>
        /// Chooses which renderer value OnExecute writes to the output.
        /// </summary>
        [SerializeField]
        private Property _property = Property.Bounds;

        protected override void OnReset()
        {
            // Prefills `_source` with the SpriteRenderer on this GameObject, or null if there is
            // none.
            _source = gameObject.GetComponent<SpriteRenderer>();
        }

        protected override void OnExecute()
        {
            // Resolved on every run, so a change to the variable between executions takes effect.
            // A null or destroyed renderer returns below.
            var src = _sourceVar.GetComponent<SpriteRenderer>(_source);
            if (src == null)
            {
                return;
            }
            switch (_property)
            {
                case Property.AdaptiveModeThreshold:
                    // `adaptiveModeThreshold` is the stretch threshold, between 0 and 1, that
                    // tiled drawing in adaptive tile mode uses to decide when to repeat the
                    // sprite.
                    _output.SetValue(src.adaptiveModeThreshold);
                    break;
                case Property.Bounds:
                    _output.SetValue(src.bounds);
                    break;
                case Property.Color:
                    // The tint color multiplied with the sprite's pixels.
                    _output.SetValue(src.color);
                    break;
                case Property.DrawMode:
                    _output.SetValue(src.drawMode);
                    break;
                case Property.Enabled:
                    _output.SetValue(src.enabled);
                    break;
                case Property.FlipX:
                    _output.SetValue(src.flipX);
                    break;
                case Property.FlipY:
                    _output.SetValue(src.flipY);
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
                case Property.LightProbeUsage:
                    _output.SetValue(src.lightProbeUsage);
                    break;
                case Property.MaskInteraction:
                    _output.SetValue(src.maskInteraction);
                    break;
                case Property.Material:
                    // Reading `material` makes Unity create a per-renderer material copy if none
                    // exists yet. `SharedMaterial` returns the asset without doing this.
                    _output.SetValue(src.material);
                    break;
                case Property.ProbeAnchor:
                    _output.SetValue(src.probeAnchor);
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
                case Property.ShadowCastingMode:
                    _output.SetValue(src.shadowCastingMode);
                    break;
                case Property.SharedMaterial:
                    _output.SetValue(src.sharedMaterial);
                    break;
                case Property.Size:
                    // `size` is the rendered width and height used when `drawMode` is sliced or
                    // tiled.
                    _output.SetValue(src.size);
                    break;
                case Property.SortingLayerID:
                    _output.SetValue(src.sortingLayerID);
                    break;
                case Property.SortingLayerName:
                    _output.SetValue(src.sortingLayerName);
                    break;
                case Property.SortingOrder:
                    _output.SetValue(src.sortingOrder);
                    break;
                case Property.Sprite:
                    // Returns the Sprite currently assigned to the renderer, which can itself be
                    // read with GetSpriteProperty.
                    _output.SetValue(src.sprite);
                    break;
                case Property.TileMode:
                    _output.SetValue(src.tileMode);
                    break;
            }
        }
    }
}

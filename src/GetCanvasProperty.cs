/*
 * Reads one Canvas property, selected by _property, and writes it to the inherited _output.
 * OnReset fills _source from the Canvas on the same GameObject. OnExecute resolves the canvas
 * through _sourceVar.GetComponent with _source passed in, and returns without writing when that
 * yields nothing. Each case of the switch copies one member, so the output receives an int, bool,
 * float, string, Rect, RenderMode or Camera depending on the selection.
 */
using UnityEngine;

namespace GameFlow
{
    [Help("en","Gets a property of the specified Canvas component.")]
    [Help("es","Lee una propiedad del componente Canvas especificado.")]
    [AddComponentMenu("")]
    public sealed class GetCanvasProperty : Function
    {
        /// <summary>
        /// Saved components keep the integer of the chosen member, so the order here must stay
        /// fixed; new members go at the end.
        /// </summary>
        public enum Property
        {
            CachedSortingLayerValue,
            IsRootCanvas,
            OverridePixelPerfect,
            OverrideSorting,
            PixelPerfect,
            PixelRect,
            PlaneDistance,
            ReferencePixelsPerUnit,
            RenderMode,
            RenderOrder,
            ScaleFactor,
            SortingLayerID,
            SortingLayerName,
            SortingOrder,
            WorldCamera
        }

        [SerializeField]
        private Canvas _source;

        [SerializeField]
        private Variable _sourceVar;

        [SerializeField]
        private Property _property;

        protected override void OnReset()
        {
            // GetComponent yields null when the GameObject has no Canvas, which makes OnExecute
            // return without output.
            _source = gameObject.GetComponent<Canvas>();
        }

        protected override void OnExecute()
        {
            Canvas canvas = _sourceVar.GetComponent<Canvas>(_source);
            if(canvas == null)
                return;

            switch(_property)
            {
            case Property.CachedSortingLayerValue:
                _output.SetValue(canvas.cachedSortingLayerValue);
                break;

            case Property.IsRootCanvas:
                // True when no Canvas exists above this one in the hierarchy.
                _output.SetValue(canvas.isRootCanvas);
                break;

            case Property.OverridePixelPerfect:
                _output.SetValue(canvas.overridePixelPerfect);
                break;

            case Property.OverrideSorting:
                _output.SetValue(canvas.overrideSorting);
                break;

            case Property.PixelPerfect:
                _output.SetValue(canvas.pixelPerfect);
                break;

            case Property.PixelRect:
                _output.SetValue(canvas.pixelRect);
                break;

            case Property.PlaneDistance:
                _output.SetValue(canvas.planeDistance);
                break;

            case Property.ReferencePixelsPerUnit:
                _output.SetValue(canvas.referencePixelsPerUnit);
                break;
                    
            case Property.RenderMode:
                _output.SetValue(canvas.renderMode);
                break;

            case Property.RenderOrder:
                _output.SetValue(canvas.renderOrder);
                break;

            case Property.ScaleFactor:
                _output.SetValue(canvas.scaleFactor);
                break;

            case Property.SortingLayerID:
                _output.SetValue(canvas.sortingLayerID);
                break;

            case Property.SortingLayerName:
                // Writes the layer name as a string, while SortingLayerID writes the layer's int
                // id.
                _output.SetValue(canvas.sortingLayerName);
                break;

            case Property.SortingOrder:
                _output.SetValue(canvas.sortingOrder);
                break;

            case Property.WorldCamera:
                // Writes a Camera reference, which is null when none is assigned to the canvas.
                _output.SetValue(canvas.worldCamera);
                break;
            }
        }
    }
}

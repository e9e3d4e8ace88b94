/*
 * Reads one chosen property from a UnityEngine.UI Image and writes it to the function's output
 * variable. On each execution the Image is looked up through _sourceVar, with the
 * inspector-assigned _source passed in. _property picks which member to read, and a switch maps
 * every Property member to the matching Image getter. OnReset prefills _source from the same
 * GameObject, so a newly added function points at a local Image without manual wiring. The value
 * is read fresh on each run, so the output reflects the Image's state at that moment.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GameFlow
{
    [Help("en","Gets a property of the specified Image component.")]
    [Help("es","Lee una propiedad del componente Image especificado.")]
    [AddComponentMenu("")]
    public sealed class GetImageProperty : Function
    {
        /// <summary>
        /// Selectable Image members. Unity serializes enum fields by their integer value, so
        /// inserting or reordering members changes which property already saved instances read. New
        /// members belong at the end.
        /// </summary>
        public enum Property
        {
            Canvas,
            CanvasRenderer,
            Color,
            DefaultMaterial,
            Depth,
            AlphaHitTestMinimumThreshold,
            FillAmount,
            FillCenter,
            FillClockwise,
            FillMethod,
            FillOrigin,
            FlexibleHeight,
            FlexibleWidth,
            HasBorder,
            LayoutPriority,
            MainTexture,
            Maskable,
            Material,
            MaterialForRendering,
            MinHeight,
            MinWidth,
            OverrideSprite,
            PixelsPerUnit,
            PreferredHeight,
            PreferredWidth,
            PreserveAspect,
            RectTransform,
            Sprite,
            Type
        }
        
        /// <summary>
        /// Inspector-assigned Image, passed to _sourceVar when the target is resolved in OnExecute.
        /// </summary>
        [SerializeField] private Image _source = null;
        [SerializeField] private Variable _sourceVar = null;
        /// <summary>
        /// New instances start out reading the Image color.
        /// </summary>
        [SerializeField] private Property _property = Property.Color;
        
        #region EVENT HANDLERS

        protected override void OnReset()
        {
            // GetComponent returns null when the GameObject has no Image, which leaves _source
            // empty until it is assigned.
            _source = gameObject.GetComponent<Image>();
        }

        protected override void OnExecute()
        {
            // Resolved on every execution rather than cached in a field.
            Image src = _sourceVar.GetComponent<Image>(_source);

            // When no Image is found, the output is left untouched rather than cleared.
            if (src == null)
                return;

            // Each case passes the getter's value through unchanged, so the type written follows
            // the getter: a float for FillAmount, a bool for FillCenter, a Sprite for Sprite, an
            // enum for FillMethod and Type.
            switch (_property)
            {
                case Property.Canvas: _output.SetValue(src.canvas); break;
                case Property.CanvasRenderer: _output.SetValue(src.canvasRenderer); break;
                case Property.Color: _output.SetValue(src.color); break;
                case Property.DefaultMaterial: _output.SetValue(src.defaultMaterial); break;
                case Property.Depth: _output.SetValue(src.depth); break;
                case Property.AlphaHitTestMinimumThreshold: _output.SetValue(src.alphaHitTestMinimumThreshold); break;
                case Property.FillAmount: _output.SetValue(src.fillAmount); break;
                case Property.FillCenter: _output.SetValue(src.fillCenter); break;
                case Property.FillClockwise: _output.SetValue(src.fillClockwise); break;
                case Property.FillMethod: _output.SetValue(src.fillMethod); break;
                case Property.FillOrigin: _output.SetValue(src.fillOrigin); break;
                case Property.FlexibleHeight: _output.SetValue(src.flexibleHeight); break;
                case Property.FlexibleWidth: _output.SetValue(src.flexibleWidth); break;
                case Property.HasBorder: _output.SetValue(src.hasBorder); break;
                case Property.LayoutPriority: _output.SetValue(src.layoutPriority); break;
                case Property.MainTexture: _output.SetValue(src.mainTexture); break;
                case Property.Maskable: _output.SetValue(src.maskable); break;
                case Property.Material: _output.SetValue(src.material); break;
                case Property.MaterialForRendering: _output.SetValue(src.materialForRendering); break;
                case Property.MinHeight: _output.SetValue(src.minHeight); break;
                case Property.MinWidth: _output.SetValue(src.minWidth); break;
                case Property.OverrideSprite: _output.SetValue(src.overrideSprite); break;
                case Property.PixelsPerUnit: _output.SetValue(src.pixelsPerUnit); break;
                case Property.PreferredHeight: _output.SetValue(src.preferredHeight); break;
                case Property.PreferredWidth: _output.SetValue(src.preferredWidth); break;
                case Property.PreserveAspect: _output.SetValue(src.preserveAspect); break;
                case Property.RectTransform: _output.SetValue(src.rectTransform); break;
                case Property.Sprite: _output.SetValue(src.sprite); break;
                case Property.Type: _output.SetValue(src.type); break;
            }
        }

        #endregion
    }
}

/*
 * Reads one chosen property of a Sprite asset and writes it to the function's output. A Sprite is
 * an asset, not a Component, so it is obtained with `_sourceVar.GetValue(_source)` and an `as`
 * cast rather than through GetComponent. A switch on `_property` then copies the matching Sprite
 * property into `_output`.
 */
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Gets a property of the specified Sprite.")]
    [Help("es", "Lee una propiedad del Sprite especificado.")]
    [AddComponentMenu("")]
    public sealed class GetSpriteProperty : Function
    {
        public enum Property
        {
            Border,
            Bounds,
            Packed,
            PackingMode,
            PackingRotation,
            Pivot,
            PixelsPerUnit,
            Rect,
            Texture,
            TextureRect,
            TextureRectOffset,
            Triangles,
            Uv,
            Vertices,
        }

        /// <summary>
        /// Inspector-assigned sprite, passed to `GetValue` as its argument.
        /// </summary>
        [SerializeField]
        private Sprite _source = null;
        [SerializeField]
        private Variable _sourceVar = null;
        [SerializeField]
        private Property _property = Property.Border;

        protected override void OnExecute()
        {
            // The `as` cast yields null when the resolved value is not a Sprite, so a variable
            // holding another type lands in the null check below.
            var src = _sourceVar.GetValue(_source) as Sprite;
            // A null, non-Sprite or destroyed result returns without writing anything.
            if (src == null)
            {
                return;
            }
            switch (_property)
            {
                case Property.Border:
                    // `border` is a Vector4 holding the sprite's slicing borders in pixels,
                    // ordered left, bottom, right, top.
                    _output.SetValue(src.border);
                    break;
                case Property.Bounds:
                    _output.SetValue(src.bounds);
                    break;
                case Property.Packed:
                    _output.SetValue(src.packed);
                    break;
                case Property.PackingMode:
                    _output.SetValue(src.packingMode);
                    break;
                case Property.PackingRotation:
                    _output.SetValue(src.packingRotation);
                    break;
                case Property.Pivot:
                    _output.SetValue(src.pivot);
                    break;
                case Property.PixelsPerUnit:
                    // `pixelsPerUnit` is the number of texture pixels that make up one world unit.
                    _output.SetValue(src.pixelsPerUnit);
                    break;
                case Property.Rect:
                    _output.SetValue(src.rect);
                    break;
                case Property.Texture:
                    // Returns the Texture2D the sprite's pixels come from, which for a packed
                    // sprite is the atlas texture.
                    _output.SetValue(src.texture);
                    break;
                case Property.TextureRect:
                    _output.SetValue(src.textureRect);
                    break;
                case Property.TextureRectOffset:
                    _output.SetValue(src.textureRectOffset);
                    break;
            }
        }
    }
}

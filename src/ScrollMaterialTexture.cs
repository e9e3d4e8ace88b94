/*
 * Shifts a Material's texture offset by an amount given in pixels, converted to UV units, on
 * either the main texture or a named texture property. OnExecute resolves the material and finds
 * the texture to learn its pixel size. It then scales the configured offset by the multiplier and
 * adds the result to the current offset, so repeated runs accumulate. The change is made on the
 * Material it is given, so every renderer using that Material shows the change.
 */
using UnityEngine;
using System;

namespace GameFlow
{
    [AddComponentMenu("")]
    [Help("en", "Changes the offset of a Texture of the specified Material.")]
    [Help("es", "Modifica el offset de una Textura del Material especificado.")]
    public sealed class ScrollMaterialTexture : Action
    {
        public enum TargetTexture { MainTexture, NamedTexture };

        [SerializeField] private Material _material = null;
        [SerializeField] private Variable _materialVar = null;
        [SerializeField] private TargetTexture _target = TargetTexture.MainTexture;
        [SerializeField] private string _textureName = null;
        [SerializeField] private Variable _textureNameVar = null;
        [SerializeField] private Vector2 _offset = Vector2.zero;
        [SerializeField] private Variable _offsetVar = null;
        /// <summary>
        /// This scales the pixel offset before conversion; a negative value scrolls the other way.
        /// </summary>
        [SerializeField] private float _multiplier = 1.0f;
        [SerializeField] private Variable _multiplierVar = null;

        protected override void OnExecute()
        {
            Material mat = _materialVar.GetValue(_material) as Material;

            if (mat == null)
            {
                return;
            }

            Texture tex = null;
            string pName = null;

            switch (_target)
            {
                case TargetTexture.MainTexture:
                    tex = mat.mainTexture;
                    break;
                case TargetTexture.NamedTexture:
                    pName = _textureNameVar.GetValue(_textureName);

                    // A missing property leaves tex null, and the action then ends without
                    // changing anything.
                    if (mat.HasProperty(pName))
                    {
                        tex = mat.GetTexture(pName);
                    }
                    break;
            }

            // A material with no texture in the chosen slot cannot be converted to UV units, so
            // nothing is moved.
            if (tex == null)
            {
                return;
            }

            Vector2 offset = _offsetVar.GetValue(_offset) * _multiplierVar.GetValue(_multiplier);
            float width = tex.width;
            float height = tex.height;
            // Dividing the pixel offset by the texture size gives UV units; for example, offset
            // (64,0) with multiplier 0.5 on a 256x128 texture adds (0.125,0).
            Vector2 delta = new Vector2(offset.x / width, offset.y / height);
            // The offset moves the texture whose size was read: the named one, or the main one.
            if (pName != null)
            {
                mat.SetTextureOffset(pName, mat.GetTextureOffset(pName) + delta);
            }
            else
            {
                mat.mainTextureOffset = mat.mainTextureOffset + delta;
            }
        }

        #region IDelegate implementation

        protected override void OnDelegate()
        {
            this.Skip();
        }

        #endregion
    }
}

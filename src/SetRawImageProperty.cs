using UnityEngine;
using UnityEngine.UI;

namespace GameFlow
{
    /// <summary>
    /// Add to menu UI Raw Image.
    /// <exclude/>
    /// </summary>
    [Help("en", "Modifies the value of a property of the specified Raw Image component.")]
    [Help("es", "Modifica el valor de una propiedad del componente Raw Image especificado.")]
#if UNITY_EDITOR
    [UnityEditor.CanEditMultipleObjects]
#endif
    [AddComponentMenu("")]
    public sealed class SetRawImageProperty : Action
    {
        // Variables //////////////////////////
        [SerializeField]
        private RawImage _target;
        [SerializeField]
        private Variable _targetVar;

        [SerializeField]
        private Property _property = Property.Color;
        [SerializeField]
        private Color _colorValue;
        [SerializeField]
        private bool _maskableValue = false;
        [SerializeField]
        private Material _materialValue;
        [SerializeField]
        private Texture _textureValue;
        [SerializeField]
        private Rect _uvRectValue;

        [SerializeField]
        private Variable _valueVar;


        // Properties /////////////////////////
        public RawImage target
        {
            get { return _targetVar.GetComponent(_target); }
        }

        public enum Property
        {
            Color,
            Maskable,
            Material,
            Texture,
            UvRect,
        }


        // Methods ////////////////////////////
        protected override void OnReset()
        {
            _target = gameObject.GetComponent<RawImage>();
        }

        protected override void OnExecute()
        {
            var rawImage = target;
            if (rawImage == null) {
                return;
            }

            switch (_property)
            {
                case Property.Color:
                    rawImage.color = _valueVar.GetValue(_colorValue);
                    break;
                case Property.Maskable:
                    rawImage.maskable = _valueVar.GetValue(_maskableValue);
                    break;
                case Property.Material:
                    rawImage.material = _valueVar.GetValue(_materialValue) as Material;
                    break;
                case Property.Texture:
                    rawImage.texture = _valueVar.GetValue(_textureValue) as Texture;
                    break;
                case Property.UvRect:
                    rawImage.uvRect = _valueVar.GetValue(_uvRectValue);
                    break;
            }
        }
    }
}

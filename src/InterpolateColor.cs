/*
 * Fades the colors of a GameObject's renderer material, UI Text and UI Image toward one target
 * color over the action's duration. Setup records whichever of these the target has, along with
 * each one's starting color. Each execute step then lerps every recorded item from its start
 * toward the target color by the elapsed fraction. A missing target finishes the action at setup.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GameFlow
{
    [Help("en", "Interpolates the color of the specified GameObject to match another.")]
    [Help("es", "Interpola el color del GameObject especificado hasta que coincida con otro dado.")]
    [AddComponentMenu("")]
    public sealed class InterpolateColor : TimeAction
    {
        [UnityEngine.SerializeField]
        private GameObject _target = null;

        [UnityEngine.SerializeField]
        private Variable _targetVar = null;

        [UnityEngine.SerializeField]
        private Color _color = Color.clear;

        [UnityEngine.SerializeField]
        private Variable _colorVar = null;

        private Material _material;
        private Color _materialStartColor;
        private Text _text;
        private Color _textStartColor;
        private Image _image;
        private Color _imageStartColor;

        // Getters and Setters.
        //
        public GameObject target { get { return _targetVar.GetValue(_target) as GameObject;  /* > */ } }
        /// <summary>
        /// Read on every step, so changing the variable mid-fade redirects the fade.
        /// </summary>
        public Color color { get { return _colorVar.GetValue(_color);  /* > */ } }

        protected override void OnReset()
        {
            _target = gameObject;
        }

        protected override void OnSetup()
        {
            if(target == null)
            {
                Finish();
                return;
            }

            // Cleared first so items found for an earlier run or target are not animated again.
            _material = null;
            _text = null;
            _image = null;
            Renderer renderer = target.GetComponent<Renderer>();
            if(renderer != null)
            {
                // Renderer.material gives this renderer its own material instance, so the fade
                // doesn't change the shared asset.
                _material = renderer.material;
                if(_material != null)
                {
                    _materialStartColor = _material.color;
                }
            }

            Text text = target.GetComponent<Text>();
            if(text != null)
            {
                _text = text;
                _textStartColor = _text.color;
            }

            Image image = target.GetComponent<Image>();
            if(image != null)
            {
                _image = image;
                _imageStartColor = image.color;
            }
        }

        protected override void OnExecute()
        {
            if(_material != null)
            {
                // Color.Lerp clamps the fraction to 0..1. For example, white to clear at 0.5 gives
                // (0.5, 0.5, 0.5, 0.5).
                _material.color = Color.Lerp(_materialStartColor, color, elapsedUnit);
            }

            if(_text != null)
            {
                _text.color = Color.Lerp(_textStartColor, color, elapsedUnit);
            }

            if(_image != null)
            {
                _image.color = Color.Lerp(_imageStartColor, color, elapsedUnit);
            }
        }

        protected override void OnDelegate()
        {
            Skip();
        }
    }
}

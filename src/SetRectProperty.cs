/*
 * Replaces one property of the Rect held in _variable and stores the Rect back. X, Y, Width and
 * Height read the float value, while Position, Size, MinPosition and MaxPosition read the Vector2
 * value. Both are read through the same _valueVar, so one Variable serves both kinds.
 */
using UnityEngine;

namespace GameFlow
{
    /// <summary>
    /// Add to menu Rect.
    /// <exclude/>
    /// </summary>
    [Help("en", "Sets the value of a property of the Rect stored in the specified Variable.")]
    [Help("es", "Modifica una de las propiedades del Rect guardado en la Variable especificada.")]
    [AddComponentMenu("")]
    public sealed class SetRectProperty : Action
    {
        // Variables //////////////////////////
        [SerializeField]
        private Variable _variable;
        [SerializeField]
        private RectProperty _property;
        [SerializeField]
        private Variable _propertyVar;
        [SerializeField]
        private float _value;
        [SerializeField]
        private Variable _valueVar;
        [SerializeField]
        private Vector2 _vector2Value;


        // Properties /////////////////////////
        public RectProperty property
        {
            get { return (RectProperty)_propertyVar.GetValue(_property); }
        }

        public float value
        {
            get { return _valueVar.GetValue(_value); }
        }

        public Vector2 vector2Value
        {
            get { return _valueVar.GetValue(_vector2Value); }
        }


        // Methods ////////////////////////////
        protected override void OnExecute()
        {
            if (_variable == null) {
                return;
            }

            // Rect is a struct, so edits land on this copy and take effect only through the
            // SetValue call at the end.
            Rect rect = _variable.rectValue;
            switch (property)
            {
                case RectProperty.X:
                    rect.x = value;
                    break;
                case RectProperty.Y:
                    rect.y = value;
                    break;
                case RectProperty.Width:
                    rect.width = value;
                    break;
                case RectProperty.Height:
                    rect.height = value;
                    break;
                case RectProperty.Position:
                    // Setting position keeps the size: Rect(0,0,10,10) with position (5,5) becomes
                    // x 5, y 5, width 10, height 10.
                    rect.position = vector2Value;
                    break;
                case RectProperty.Size:
                    rect.size = vector2Value;
                    break;
                case RectProperty.MinPosition:
                    // Setting min keeps max fixed: Rect(0,0,10,10) with min (2,3) becomes x 2, y
                    // 3, width 8, height 7.
                    rect.min = vector2Value;
                    break;
                case RectProperty.MaxPosition:
                    rect.max = vector2Value;
                    break;
            }
            _variable.SetValue(rect);
        }
    }
}

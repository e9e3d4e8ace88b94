/*
 * Writes one chosen property of a Projector component when the action executes. The target comes
 * from _targetVar.GetComponent with the serialized _target as argument, and OnReset fills _target
 * with the Projector on the same GameObject. The _property enum selects which of the eight typed
 * value fields is read through _valueVar.GetValue and assigned. The other value fields are ignored
 * for that run.
 */
using UnityEngine;

namespace GameFlow
{
    /// <summary>
    /// Add to menu Projector.
    /// <exclude/>
    /// </summary>
    [Help("en", "Sets a property of the specified Projector.")]
    [Help("es", "Modifica una propiedad del componente Projector especificado.")]
    [AddComponentMenu("")]
    public sealed class SetProjectorProperty : Action
    {
        // Variables //////////////////////////
        [SerializeField]
        private Projector _target;
        [SerializeField]
        private Variable _targetVar;

        /// <summary>
        /// Selects the single switch case in OnExecute; each member pairs with exactly one of the
        /// value fields below.
        /// </summary>
        [SerializeField]
        private Property _property;
        [SerializeField]
        private float _aspectRatioValue;
        [SerializeField]
        private float _farClipPlaneValue;
        [SerializeField]
        private float _fieldOfViewValue;
        /// <summary>
        /// Stored as a LayerMask for the inspector, but cast to int before GetValue because
        /// Projector.ignoreLayers is an int bitmask.
        /// </summary>
        [SerializeField]
        private LayerMask _ignoreLayersValue;
        [SerializeField]
        private Material _materialValue;
        [SerializeField]
        private float _nearClipPlaneValue;
        [SerializeField]
        private bool _orthographicValue;
        [SerializeField]
        private float _orthographicSizeValue;

        [SerializeField]
        private Variable _valueVar;


        // Properties /////////////////////////
        public enum Property
        {
            AspectRatio,
            FarClipPlane,
            FieldOfView,
            IgnoreLayers,
            Material,
            NearClipPlane,
            Orthographic,
            OrthographicSize,
        }


        // Methods ////////////////////////////
        protected override void OnReset()
        {
            // Only picks a Projector on this same GameObject; if there is none, _target is left
            // null.
            _target = gameObject.GetComponent<Projector>();
        }

        protected override void OnExecute()
        {
            var projector = _targetVar.GetComponent(_target);
            // When no projector is resolved, nothing is written.
            if (projector == null) {
                return;
            }

            // Only the case matching _property runs; a value outside the enum matches no case and
            // leaves the projector untouched.
            switch (_property)
            {
                case Property.AspectRatio:
                    projector.aspectRatio = _valueVar.GetValue(_aspectRatioValue);
                    break;
                case Property.FarClipPlane:
                    projector.farClipPlane = _valueVar.GetValue(_farClipPlaneValue);
                    break;
                case Property.FieldOfView:
                    projector.fieldOfView = _valueVar.GetValue(_fieldOfViewValue);
                    break;
                case Property.IgnoreLayers:
                    projector.ignoreLayers = _valueVar.GetValue((int)_ignoreLayersValue);
                    break;
                case Property.Material:
                    // The result is cast with as, so a value that is not a Material assigns null
                    // to the projector's material rather than throwing.
                    projector.material = _valueVar.GetValue(_materialValue) as Material;
                    break;
                case Property.NearClipPlane:
                    projector.nearClipPlane = _valueVar.GetValue(_nearClipPlaneValue);
                    break;
                case Property.Orthographic:
                    projector.orthographic = _valueVar.GetValue(_orthographicValue);
                    break;
                case Property.OrthographicSize:
                    projector.orthographicSize = _valueVar.GetValue(_orthographicSizeValue);
                    break;
            }
        }
    }
}

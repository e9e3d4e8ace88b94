/*
 * Replaces one component of the quaternion held in _variable with a float, then stores the
 * quaternion back. The chosen component and the new value can each come from a Variable, through
 * the component and value properties.
 */
using UnityEngine;

namespace GameFlow
{
    /// <summary>
    /// Add to menu Quaternion.
    /// <exclude/>
    /// </summary>
    [Help("en", "Sets the value of a component of the quaternion stored in the specified Variable.")]
    [Help("es", "Modifica una de las componentes del quaternion guardado en la Variable especificada.")]
    [AddComponentMenu("")]
    public sealed class SetQuaternionComponent : Action
    {
        // Variables //////////////////////////
        [SerializeField]
        private Variable _variable;
        [SerializeField]
        private QuaternionComponent _component;
        [SerializeField]
        private Variable _componentVar;
        [SerializeField]
        private float _value;
        [SerializeField]
        private Variable _valueVar;


        // Properties /////////////////////////
        public QuaternionComponent component
        {
            get { return (QuaternionComponent)_componentVar.GetValue(_component); }
        }
        public float value
        {
            get { return _valueVar.GetValue(_value); }
        }


        // Methods ////////////////////////////
        protected override void OnExecute()
        {
            if (_variable == null) {
                return;
            }

            // Quaternion is a struct, so this is a copy; the edit only takes effect because
            // SetValue writes it back below.
            Quaternion quaternion = _variable.quaternionValue;
            switch (component)
            {
                case QuaternionComponent.X:
                    // The component is set as given with no renormalisation, so identity (0,0,0,1)
                    // with X set to 1 becomes (1,0,0,1), which has a length of about 1.41.
                    quaternion.x = value;
                    break;
                case QuaternionComponent.Y:
                    quaternion.y = value;
                    break;
                case QuaternionComponent.Z:
                    quaternion.z = value;
                    break;
                case QuaternionComponent.W:
                    quaternion.w = value;
                    break;
            }
            _variable.SetValue(quaternion);
        }
    }
}

/*
 * Two actions rotate a Transform using TransformAction settings, and each passes its resolved
 * inputs to a static Execute. An absolute run writes local Euler angles directly and ignores both
 * space and multiplier. A relative run calls Transform.Rotate with the scaled angles in the chosen
 * space. SetLocalRotation handles a whole vector filtered by mask, and SetLocalRotationComponent
 * handles one axis.
 */
using UnityEngine;

namespace GameFlow
{
    // SetLocalRotation ________________________________________________________________
    [Help("en", "Sets the local rotation of the specified object.")]
    [Help("es", "Ajusta la rotación local del objecto especificado.")]
    [AddComponentMenu("")]
    public sealed class SetLocalRotation : TransformAction
    {
        [SerializeField]
        private Vector3 _rotation;
        [SerializeField]
        private Variable _rotationVar;

        public Vector3 rotation
        {
            get { return _rotationVar.GetValue(_rotation); }
        }

        protected override void OnExecute()
        {
            Execute(target, space, rotation, relative, multiplier, mask);
        }

        public static void Execute(Transform t, Space space, Vector3 rotation, bool relative, float multiplier, Vector3 mask)
        {
            if (t == null)
            {
                return;
            }

            if (!relative)
            {
                // In an absolute run, the current local Euler angles are combined with rotation
                // through Masked and written back.
                t.localEulerAngles = t.localEulerAngles.Masked(rotation, mask);
            }
            else
            {
                // In a relative run, rotation passes through Masked with Vector3.zero and the
                // inverted mask, then is scaled by multiplier. The result is applied as an added
                // rotation in space rather than overwriting the angles.
                Vector3 angles = rotation.Masked(Vector3.zero, mask.ToInverseMask());
                t.Rotate(angles * multiplier, space);
            }
        }
    }
    
    // SetLocalRotationComponent _______________________________________________________
    [Help("en", "Sets the value of a component of the local rotation of the specified Transform.")]
    [Help("es", "Modifica el valor de una componente de la rotación local del Transform especificado.")]
    [AddComponentMenu("")]
    public sealed class SetLocalRotationComponent : TransformAction
    {
        [SerializeField]
        private Vector3Component _component;
        [SerializeField]
        private Variable _componentVar;
        [SerializeField]
        private Variable _valueVar;

        /// <summary>
        /// New instances start with _value set to 1.
        /// </summary>
        [SerializeField]
        private float _value = 1f;

        public Vector3Component component
        {
            get { return (Vector3Component)_componentVar.GetValue(_component); }
        }

        public float value
        {
            get { return _valueVar.GetValue(_value); }
        }

        protected override void OnExecute()
        {
            Execute(target, space, component, value, relative, multiplier);
        }

        public static void Execute(Transform t, Space space, Vector3Component component, float value, bool relative, float multiplier)
        {
            if (t == null)
            {
                return;
            }

            // In an absolute run, only the chosen Euler component is replaced. For example,
            // setting Y to 90 keeps the current X and Z, and value is used as given without
            // multiplier.
            if (!relative)
            {
                Vector3 localAngles = t.localEulerAngles;

                switch (component)
                {
                    case Vector3Component.X:
                        localAngles.x = value;
                        break;
                    case Vector3Component.Y:
                        localAngles.y = value;
                        break;
                    case Vector3Component.Z:
                        localAngles.z = value;
                        break;
                }

                t.localEulerAngles = localAngles;
            }
            else
            {
                // In a relative run, the Transform rotates about the chosen axis by value *
                // multiplier in space. For example, Y with value 90 and multiplier 0.5 calls
                // Rotate(0, 45, 0).
                switch (component)
                {
                    case Vector3Component.X:
                        t.Rotate(new Vector3(value * multiplier, 0, 0), space);
                        break;
                    case Vector3Component.Y:
                        t.Rotate(new Vector3(0, value * multiplier, 0), space);
                        break;
                    case Vector3Component.Z:
                        t.Rotate(new Vector3(0, 0, value * multiplier), space);
                        break;
                }
            }
        }
    }
}

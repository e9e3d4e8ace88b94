/*
 * Pushes a Rigidbody. The target, force mode, relative flag and multiplier are read from their
 * Variables, with the inspector values as defaults, on every execution. The direction comes either
 * from a plain Vector3 or from a Force object that carries its own direction and magnitude. Both
 * routes end in the Vector3 overload of Execute, which scales the direction and calls AddForce or
 * AddRelativeForce.
 */
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Adds a force to the specified target Rigidbody component.")]
    [Help("es", "Añade una fuerza al componente Rigidbody especificado como objetivo.")]
    [AddComponentMenu("")]
    public sealed class AddForce : Action
    {
        [SerializeField] private Rigidbody _target = null;
        [SerializeField] private Variable _targetVar;
        [SerializeField] private ForceMode _mode;
        [SerializeField] private Variable _modeVar = null;

        public enum ForceType { Force, Direction }
        [SerializeField] private ForceType _type = ForceType.Force;
        [SerializeField] private Vector3 _directionVector3;
        [SerializeField] private Force _directionForce = null;
        [SerializeField] private Variable _directionVar = null;

        [SerializeField] private bool _relative = false;
        [SerializeField] private Variable _relativeVar = null;

        [SerializeField] private Variable _multiplierVar = null;
        [SerializeField] private float _multiplier = 1f;

        protected override void OnExecute()
        {
            var rb = _targetVar.GetComponent(_target);
            if (rb == null)
            {
                return;
            }

            // The Variable's value is cast to ForceMode, so it must hold a value that corresponds
            // to a member of that enum.
            var mode = (ForceMode)_modeVar.GetValue(_mode);
            bool relative = _relativeVar.GetValue(_relative);
            float multiplier = _multiplierVar.GetValue(_multiplier);

            switch (_type)
            {
                case ForceType.Direction:
                    // _directionVar serves both branches. Here it is read as a Vector3 and the
                    // multiplier acts as the magnitude, so direction (0,1,0) with multiplier 5
                    // applies (0,5,0).
                    Execute(rb, _directionVar.GetValue(_directionVector3), multiplier, mode, relative);
                    break;

                case ForceType.Force:
                    // In Force mode the same Variable is read as an object. A missing Force or a
                    // wrong kind of object ends execution without touching the body.
                    var force = _directionVar.GetValue(_directionForce) as Force;

                    if (force == null)
                    {
                        return;
                    }

                    Execute(rb, force, multiplier, mode, relative);
                    break;
            }
        }

        public static void Execute(Rigidbody rb, Vector3 direction, float magnitude, ForceMode mode, bool relative)
        {
            // A relative force is taken in the body's local axes; otherwise it is in world axes.
            if (relative)
            {
                rb.AddRelativeForce(direction * magnitude, mode);
            }
            else
            {
                rb.AddForce(direction * magnitude, mode);
            }
        }

        public static void Execute(Rigidbody rb, Force force, float multiplier, ForceMode mode, bool relative)
        {
            // The Force's own magnitude is multiplied by the multiplier, so magnitude 2 with
            // multiplier 3 scales the direction by 6.
            Execute(rb, force.direction, force.magnitude * multiplier, mode, relative);
        }

        protected override void OnDelegate()
        {
            Skip();
        }
    }
}

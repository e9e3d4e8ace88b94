/*
 * The 2D counterpart of the Rigidbody push. It reads the target, mode, relative flag and
 * multiplier from Variables or inspector values on each run. The direction is either a Vector2 or
 * a Force object, and both routes go through the Vector2 overload of Execute. That overload scales
 * the direction and applies it in world or local axes.
 */
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Adds a force to the specified target Rigidbody2D component.")]
    [Help("es", "Añade una fuerza al componente Rigidbody2D especificado como objetivo.")]
    [AddComponentMenu("")]
    public sealed class AddForce2D : Action
    {
        [SerializeField] private Rigidbody2D _target = null;
        [SerializeField] private Variable _targetVar = null;
        [SerializeField] private ForceMode2D _mode;
        [SerializeField] private Variable _modeVar = null;

        public enum ForceType { Force, Vector2 }
        [SerializeField] private ForceType _type = ForceType.Force;
        [SerializeField] private Vector2 _directionVector2;
        [SerializeField] private Variable _directionVar = null;
        [SerializeField] private Force _directionForce = null;

        [SerializeField] private bool _relative = false;
        [SerializeField] private Variable _relativeVar = null;

        [SerializeField] private Variable _multiplierVar = null;
        [SerializeField] private float _multiplier = 1f;

        /// <summary>
        /// The mode is read again and cast to ForceMode2D on every access, so a change to the
        /// Variable takes effect on the next execution.
        /// </summary>
        public ForceMode2D mode
        {
            get
            {
                return (ForceMode2D)_modeVar.GetValue(_mode);
            }
        }

        protected override void OnExecute()
        {
            var rb = _targetVar.GetComponent(_target);
            if (rb == null)
            {
                return;
            }

            bool relative = _relativeVar.GetValue(_relative);
            float multiplier = _multiplierVar.GetValue(_multiplier);

            switch (_type)
            {
                case ForceType.Vector2:
                    // _directionVar is read as a Vector2 in this branch; direction (1,0) with
                    // multiplier 4 applies (4,0).
                    Execute(rb, _directionVar.GetValue(_directionVector2), multiplier, mode, relative);
                    break;

                case ForceType.Force:
                    // The same Variable is read as a Force object in this branch. If none is
                    // found, the body is left untouched.
                    var force = _directionVar.GetValue(_directionForce) as Force;

                    if (force == null)
                    {
                        return;
                    }

                    Execute(rb, force, multiplier, mode, relative);
                    break;
            }
        }

        public static void Execute(Rigidbody2D rb, Vector2 direction, float magnitude, ForceMode2D mode, bool relative)
        {
            if (relative)
            {
                // A relative force follows the body's own rotation; otherwise the vector is
                // applied along world axes.
                rb.AddRelativeForce(direction * magnitude, mode);
            }
            else
            {
                rb.AddForce(direction * magnitude, mode);
            }
        }

        public static void Execute(Rigidbody2D rb, Force force, float multiplier, ForceMode2D mode, bool relative)
        {
            // The effective strength is the Force's magnitude times the multiplier. For example,
            // magnitude 0.5 and multiplier 10 scale the direction by 5.
            Execute(rb, force.direction, force.magnitude * multiplier, mode, relative);
        }

        protected override void OnDelegate()
        {
            Skip();
        }
    }
}

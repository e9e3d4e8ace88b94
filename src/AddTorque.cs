/*
 * Applies torque to a Rigidbody. Each execution reads the target, force mode, space and multiplier
 * from Variables or inspector values. The chosen space decides whether the torque axis is taken in
 * world or local coordinates. The static Execute scales the axis vector by the magnitude and calls
 * AddTorque or AddRelativeTorque.
 */
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Adds a torque to the specified target Rigidbody component.")]
    [Help("es", "Añade un giro de tuerca al componente Rigidbody especificado.")]
    [AddComponentMenu("")]
    public sealed class AddTorque : Action
    {
        [SerializeField] private Rigidbody _target = null;
        [SerializeField] private Variable _targetVar;
        [SerializeField] private ForceMode _mode;
        [SerializeField] private Variable _modeVar = null;

        public enum ForceType { Direction }
        [SerializeField] private ForceType _type = ForceType.Direction;
        [SerializeField] private Vector3 _directionVector3;
        [SerializeField] private Variable _directionVar = null;

        [SerializeField] private Space _space = Space.World;
        [SerializeField] private Variable _spaceVar = null;

        [SerializeField] private Variable _multiplierVar = null;
        [SerializeField] private float _multiplier = 1f;

        protected override void OnExecute()
        {
            var rb = _targetVar.GetComponent(_target);
            if (rb == null)
            {
                return;
            }

            var mode = (ForceMode)_modeVar.GetValue(_mode);
            // Only Space.Self gives relative torque about the body's local axes; Space.World keeps
            // world axes.
            bool relative = (Space)_spaceVar.GetValue(_space) == Space.Self;
            float multiplier = _multiplierVar.GetValue(_multiplier);

            switch (_type)
            {
                case ForceType.Direction:
                    // The direction vector is the rotation axis scaled by the multiplier. For
                    // example, (0,1,0) with multiplier 2 spins about the up axis with torque
                    // (0,2,0).
                    Execute(rb, _directionVar.GetValue(_directionVector3), multiplier, mode, relative);
                    break;
            }
        }

        public static void Execute(Rigidbody rb, Vector3 direction, float magnitude, ForceMode mode, bool relative)
        {
            if (relative)
            {
                // The relative call applies the torque around the body's own rotated axes.
                rb.AddRelativeTorque(direction * magnitude, mode);
            }
            else
            {
                rb.AddTorque(direction * magnitude, mode);
            }
        }

        protected override void OnDelegate()
        {
            Skip();
        }
    }
}

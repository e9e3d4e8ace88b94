/*
 * Applies a scalar torque to a Rigidbody2D, reading the target, mode, torque and multiplier from
 * Variables or inspector values. A 2D body rotates about one axis only, so the torque is a single
 * float.
 */
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Adds a torque to the specified target Rigidbody2D component.")]
    [Help("es", "Añade un giro de tuerca al componente Rigidbody2D especificado.")]
    [AddComponentMenu("")]
    public sealed class AddTorque2D : Action
    {
        [SerializeField] private Rigidbody2D _target = null;
        [SerializeField] private Variable _targetVar = null;
        [SerializeField] private ForceMode2D _mode;
        [SerializeField] private Variable _modeVar = null;

        public enum ForceType { Torque }
        [SerializeField] private ForceType _type = ForceType.Torque;
        [SerializeField] private float _torqueFloat = 0f;
        [SerializeField] private Variable _torqueVar = null;

        [SerializeField] private Variable _multiplierVar = null;
        [SerializeField] private float _multiplier = 1f;

        protected override void OnExecute()
        {
            var rb = _targetVar.GetComponent(_target);
            if (rb == null)
            {
                return;
            }

            // The Variable's value is cast to ForceMode2D, so it has to correspond to a member of
            // that enum.
            var mode = (ForceMode2D)_modeVar.GetValue(_mode);
            float multiplier = _multiplierVar.GetValue(_multiplier);

            switch (_type)
            {
                case ForceType.Torque:
                    Execute(rb, _torqueVar.GetValue(_torqueFloat), multiplier, mode);
                    break;
            }
        }

        public static void Execute(Rigidbody2D rb, float torque, float magnitude, ForceMode2D mode)
        {
            // The result is the product of the two floats: torque 2 with magnitude 1.5 applies 3.
            // The sign of the product sets the direction of the spin.
            rb.AddTorque(torque * magnitude, mode);
        }
        protected override void OnDelegate()
        {
            Skip();
        }
    }
}

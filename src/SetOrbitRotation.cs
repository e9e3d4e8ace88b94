/*
 * Rotates the inherited target Transform around a pivot point by angle times multiplier degrees,
 * about a chosen axis. The pivot, axis and angle each come from a Variable with an inspector field
 * passed in. OnExecute turns the Axis into a direction, converts it into the pivot's local frame
 * when space is Self, and hands the result to the static Execute.
 */
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Sets a relative rotation of the target Transform around the specified pivot.")]
    [Help("es", "Fija una rotación relativa para el Transform especificado alrededor de un pivote.")]
    [AddComponentMenu("")]
    public sealed class SetOrbitRotation : TransformAction
    {
        [SerializeField]
        Transform _pivot;

        [SerializeField]
        Variable _pivotVar;

        /// <summary>
        /// New actions default to the Y axis.
        /// </summary>
        [SerializeField]
        Axis _axis = Axis.Y;

        [SerializeField]
        Variable _axisVar;

        [SerializeField]
        float _angle;

        [SerializeField]
        Variable _angleVar;

        public Transform pivot
        {
            get
            {
                return _pivotVar.GetComponent<Transform>(_pivot);
            }
        }

        public Axis axis
        {
            get
            {
                return (Axis)_axisVar.GetValue(_axis);
            }
        }

        public Vector3 axisDirection
        {
            get
            {
                return TransformUtils.GetAxisDirection(axis);
            }
        }

        public float angle
        {
            get
            {
                return _angleVar.GetValue(_angle);
            }
        }

        protected override void OnReset()
        {
        // New actions start with relative set to true, although OnExecute here does not read it.
        relative = true;
            }

        protected override void OnExecute()
        {
            var p = pivot;
            if (p == null)
            {
                return;
            }
            var axis0 = axisDirection;
            if (space == Space.Self)
            {
                // In Self space the axis follows the pivot's orientation, not the target's. For
                // example, a pivot yawed 90 degrees turns local X into world minus Z.
                axis0 = p.TransformDirection(axis0);
            }
            Execute(target, p.position, axis0, angle, multiplier);
        }

        public static void Execute(Transform t, Vector3 pivot, Vector3 axis, float angle, float multiplier)
        {
            if (t == null)
            {
                return;
            }
            // Each run adds a further rotation. For example, an angle of 15 with a multiplier of 2
            // turns the target 30 degrees around the pivot on every execution.
            t.RotateAround(pivot, axis, angle * multiplier);
        }
    }
}

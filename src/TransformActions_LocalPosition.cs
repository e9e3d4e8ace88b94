/*
 * Two actions move a Transform using settings from TransformAction: target, space, relative,
 * multiplier and, for the whole-vector action, mask. Each OnExecute resolves its inputs and calls
 * a static Execute that takes them as plain arguments, so other code can run the same logic
 * without an action. SetLocalPosition computes a candidate position and combines it with the
 * current one through Masked. SetLocalPositionComponent changes a single axis chosen by a
 * Vector3Component value.
 */
using UnityEngine;

namespace GameFlow
{
    // SetLocalPosition ________________________________________________________________
    [Help("en", "Sets the local position of the specified object.")]
    [Help("es", "Modifica la posición local del objeto especificado.")]
    [AddComponentMenu("")]
    public sealed class SetLocalPosition : TransformAction
    {
        [SerializeField]
        private Vector3 _position;
        [SerializeField]
        private Variable _positionVar;

        /// <summary>
        /// The position is read from _positionVar, with the serialized _position supplied, on each
        /// access.
        /// </summary>
        public Vector3 position
        {
            get { return _positionVar.GetValue(_position); }
        }

        protected override void OnExecute()
        {
            Execute(target, space, position, relative, multiplier, mask);
        }

        /// <summary>
        /// A null Transform is ignored. In Self space, an absolute set uses position as given and
        /// ignores multiplier. A relative set offsets the current local position by position *
        /// multiplier: (1,2,3) plus (1,0,0) with multiplier 2 gives the candidate (3,2,3) before
        /// masking.
        /// </summary>
        public static void Execute(Transform t, Space space, Vector3 position, bool relative, float multiplier, Vector3 mask)
        {
            if (t == null)
            {
                return;
            }

            switch (space)
            {
                case Space.Self:
                    if (!relative)
                    {
                        t.localPosition = t.localPosition.Masked(position, mask);
                    }
                    else
                    {
                        t.localPosition = t.localPosition.Masked((t.localPosition + position * multiplier), mask);
                    }
                    break;
                case Space.World:
                    t.localPosition = t.localPosition.Masked(t.TransformPoint(position * multiplier), mask);
                    break;
            }
        }
    }

    // SetLocalPositionComponent _______________________________________________________
    [Help("en", "Sets the value of a component of the local position of the specified Transform.")]
    [Help("es", "Modifica el valor de una componente de la posición local del Transform especificado.")]
    [AddComponentMenu("")]
    public sealed class SetLocalPositionComponent : TransformAction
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

        /// <summary>
        /// In Self space, the chosen axis of the local position is replaced or, when relative,
        /// offset. For example, X = 5 with relative true, value 2 and multiplier 3 becomes 11,
        /// while an absolute set makes X 2 and ignores multiplier. The other axes keep their
        /// values.
        /// </summary>
        public static void Execute(Transform t, Space space, Vector3Component component, float value, bool relative, float multiplier)
        {
            if (t == null)
            {
                return;
            }

            switch (space)
            {
                case Space.Self:
                    Vector3 localPosition = t.localPosition;

                    switch (component)
                    {
                        case Vector3Component.X:
                            localPosition.x = !relative ? value : localPosition.x + (value * multiplier);
                            break;
                        case Vector3Component.Y:
                            localPosition.y = !relative ? value : localPosition.y + (value * multiplier);
                            break;
                        case Vector3Component.Z:
                            localPosition.z = !relative ? value : localPosition.z + (value * multiplier);
                            break;
                    }

                    // The changed copy is written back as a whole, because localPosition is a
                    // struct property and cannot be changed one field at a time.
                    t.localPosition = localPosition;
                    break;
                case Space.World:
                    localPosition = t.position;

                    switch (component)
                    {
                        case Vector3Component.X:
                            localPosition = t.TransformPoint(value * multiplier, 0, 0);
                            break;
                        case Vector3Component.Y:
                            localPosition = t.TransformPoint(0, value * multiplier, 0);
                            break;
                        case Vector3Component.Z:
                            localPosition = t.TransformPoint(0, 0, value * multiplier);
                            break;
                    }

                    t.localPosition = localPosition;
                    break;
            }
        }
    }
}

/*
 * Edits the Bounds held by a Variable. It reads a copy through boundsValue, changes one component
 * chosen by _property, and stores the whole Bounds back with SetValue. Whole-vector choices take
 * their Vector3 from vector3Value, and single-axis choices take a float from value; both are read
 * through _valueVar.GetValue. Because Bounds and Vector3 are structs, each axis case copies the
 * vector out, edits one coordinate and assigns it back, and nothing reaches the Variable until the
 * final SetValue.
 */
using UnityEngine;

namespace GameFlow
{
    /// <summary>
    /// Sets the value of a property of the Bounds stored in the specified Variable.
    /// </summary>
    [AddComponentMenu("")]
    [Help("en", "Sets the value of a property of the Bounds stored in the specified Variable.")]
    [Help("es", "Modifica una de las propiedades del Bounds guardado en la Variable especificada.")]
    public sealed class SetBoundsProperty : Action
    {
        [SerializeField]
        private Variable _variable;

        [SerializeField]
        private BoundsProperty _property;

        [SerializeField]
        private float _value;

        [SerializeField]
        private Variable _valueVar;

        [SerializeField]
        private Vector3 _vector3Value;

        /// <summary>
        /// The float used by the single-axis cases; OnExecute reaches it as this.value because a
        /// local Bounds there is also named value.
        /// </summary>
        public float value { get { return _valueVar.GetValue(_value); } }

        /// <summary>
        /// The Vector3 used by the Center, Extents, Max, Min and Size cases, which replace all
        /// three coordinates at once.
        /// </summary>
        public Vector3 vector3Value { get { return _valueVar.GetValue(_vector3Value); } }

        protected override void OnExecute()
        {
            // With no Variable there is nothing to read or write back, so the action returns
            // early.
            if (_variable == null)
                return;

            Bounds value = _variable.boundsValue;

            switch (_property)
            {
                #region Center

                case BoundsProperty.Center:
                    value.center = vector3Value;
                    break;

                // Writing value.center.x directly would not compile because center returns a copy,
                // hence the read, edit and assign-back sequence used by every axis case.
                case BoundsProperty.Center_X:
                    var center = value.center;
                    center.x = this.value;
                    value.center = center;
                    break;

                case BoundsProperty.Center_Y:
                    var center1 = value.center;
                    center1.y = this.value;
                    value.center = center1;
                    break;

                case BoundsProperty.Center_Z:
                    var center2 = value.center;
                    center2.z = this.value;
                    value.center = center2;
                    break;

                #endregion

                #region Extents

                case BoundsProperty.Extents:
                    value.extents = vector3Value;
                    break;

                case BoundsProperty.Extents_X:
                    var extents = value.extents;
                    extents.x = this.value;
                    value.extents = extents;
                    break;

                case BoundsProperty.Extents_Y:
                    var extents1 = value.extents;
                    extents1.y = this.value;
                    value.extents = extents1;
                    break;

                case BoundsProperty.Extents_Z:
                    var extents2 = value.extents;
                    extents2.z = this.value;
                    value.extents = extents2;
                    break;

                #endregion

                #region Max

                // Max and Min are not stored; assigning them recomputes center and extents from
                // the corners. Example: with center (0,0,0), extents (1,1,1) and Max_X = 3, max
                // becomes (3,1,1) while min stays (-1,-1,-1), so the Bounds ends with center
                // (1,0,0) and extents (2,1,1).
                case BoundsProperty.Max:
                    value.max = vector3Value;
                    break;

                case BoundsProperty.Max_X:
                    var max = value.max;
                    max.x = this.value;
                    value.max = max;
                    break;

                case BoundsProperty.Max_Y:
                    var max1 = value.max;
                    max1.y = this.value;
                    value.max = max1;
                    break;

                case BoundsProperty.Max_Z:
                    var max2 = value.max;
                    max2.z = this.value;
                    value.max = max2;
                    break;

                #endregion

                #region Min

                case BoundsProperty.Min:
                    value.min = vector3Value;
                    break;

                case BoundsProperty.Min_X:
                    var min = value.min;
                    min.x = this.value;
                    value.min = min;
                    break;

                case BoundsProperty.Min_Y:
                    var min1 = value.min;
                    min1.y = this.value;
                    value.min = min1;
                    break;

                case BoundsProperty.Min_Z:
                    var min2 = value.min;
                    min2.z = this.value;
                    value.min = min2;
                    break;

                #endregion

                #region Size

                // Size is twice the extents. With extents (1,1,1), Size_X = 4 makes size (4,2,2),
                // so the extents become (2,1,1) while the center stays where it was.
                case BoundsProperty.Size:
                    value.size = vector3Value;
                    break;

                case BoundsProperty.Size_X:
                    var max3 = value.size;
                    max3.x = this.value;
                    value.size = max3;
                    break;

                case BoundsProperty.Size_Y:
                    var max4 = value.size;
                    max4.y = this.value;
                    value.size = max4;
                    break;

                case BoundsProperty.Size_Z:
                    var max5 = value.size;
                    max5.z = this.value;
                    value.size = max5;
                    break;

                #endregion
            }

            // Runs after every case, including a _property value that no case matches, in which
            // case the unchanged Bounds is written back.
            _variable.SetValue(value);
        }
    }
}

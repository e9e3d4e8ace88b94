/*
 * Changes one setting of a Ray object, taken from _rayVar or the serialized _ray, when the action
 * executes. _property picks the setting. For Direction and Origin, the _directionType and
 * _originType fields further pick which Ray setter runs and whether a Transform, Vector2 or
 * Vector3 value is read. The Vector2 or Vector3 form is chosen by whether the ray reports Ray2D.
 * Every value is read through _valueVar, so one Variable serves whichever field is active.
 */
using UnityEngine;

namespace GameFlow
{
    /// <summary>
    /// Add to menu Type - Ray - Set Property
    /// <exclude/>
    /// </summary>
    [Help("en", "Modifies the values of a property of the specified Ray.")]
    [Help("es", "Modifica el valor de una propiedad del rayo (Ray) especificada.")]
    [AddComponentMenu("")]
    public sealed class SetRayProperty : Action
    {
        // Variables //////////////////////////
        [SerializeField]
        private Ray _ray;
        [SerializeField]
        private Variable _rayVar;

        /// <summary>
        /// Shared by the Direction and Origin cases whenever their type is Transform.
        /// </summary>
        [SerializeField]
        private Transform _transformValue;
        /// <summary>
        /// Read for 2D rays and, whatever the ray type, for screen and viewport directions.
        /// </summary>
        [SerializeField]
        private Vector2 _vector2Value;
        [SerializeField]
        private Vector3 _vector3Value;
        [SerializeField]
        private bool _boolValue;

        [SerializeField]
        private Variable _valueVar;

        [SerializeField]
        private Ray.OriginType _originType;
        [SerializeField]
        private Property _property = Property.Direction;
        [SerializeField]
        private Color _colorValue = Color.red;
        [SerializeField]
        private float _floatValue = 1f;
        /// <summary>
        /// Only consulted when _property is Direction; _originType plays the same role for Origin.
        /// </summary>
        [SerializeField]
        private Ray.DirectionType _directionType = Ray.DirectionType.LocalPoint;


        // Properties /////////////////////////
        public enum Property
        {
            Color,
            Direction,
            Enabled,
            Length,
            Origin,
        }


        // Methods ////////////////////////////    
        protected override void OnExecute()
        {
            // The as cast yields null when the value is not a Ray, and that case exits without
            // changes.
            var ray = _rayVar.GetValue(_ray) as Ray;
            if (ray == null) {
                return;
            }

            // Decides, for each point or direction case, whether the Vector2 or Vector3 field is
            // read and which setter overload receives it.
            bool is2D = (ray != null && ray.rayType == Ray.RayType.Ray2D);

            switch (_property)
            {
                case Property.Color:
                    ray.color = _valueVar.GetValue(_colorValue);
                    break;

                case Property.Enabled:
                    // Enabled maps to enabledInEditor on the ray.
                    ray.enabledInEditor = _valueVar.GetValue(_boolValue);
                    break;
                case Property.Direction:
                    {
                        switch (_directionType)
                        {
                            case Ray.DirectionType.Transform:
                                {
                                    // The Transform comes from _valueVar.GetComponent with
                                    // _transformValue as argument, the same way target components
                                    // are resolved in the other actions.
                                    var transformValue = _valueVar.GetComponent(_transformValue);
                                    ray.SetDirectionTransform(transformValue);
                                }
                                break;
                            case Ray.DirectionType.WorldPoint:
                                // The same is2D test repeats in each point and direction case
                                // because each setter has separate Vector2 and Vector3 forms.
                                if (is2D) {
                                    ray.SetDirectionWorldPoint(_valueVar.GetValue(_vector2Value));
                                } else {
                                    ray.SetDirectionWorldPoint(_valueVar.GetValue(_vector3Value));
                                }
                                break;
                            case Ray.DirectionType.LocalPoint:
                                if (is2D) {
                                    ray.SetDirectionLocalPoint(_valueVar.GetValue(_vector2Value));
                                } else {
                                    ray.SetDirectionLocalPoint(_valueVar.GetValue(_vector3Value));
                                }
                                break;
                            case Ray.DirectionType.WorldDirection:
                                if (is2D) {
                                    ray.SetDirectionWorldDirection(_valueVar.GetValue(_vector2Value));
                                } else {
                                    ray.SetDirectionWorldDirection(_valueVar.GetValue(_vector3Value));
                                }
                                break;
                            case Ray.DirectionType.LocalDirection:
                                if (is2D) {
                                    ray.SetDirectionLocalDirection(_valueVar.GetValue(_vector2Value));
                                } else {
                                    ray.SetDirectionLocalDirection(_valueVar.GetValue(_vector3Value));
                                }
                                break;
                            // Screen and viewport points always use the Vector2 field, even on a
                            // 3D ray.
                            case Ray.DirectionType.ScreenPoint:
                                ray.SetDirectionScreenPoint(_valueVar.GetValue(_vector2Value));
                                break;
                            case Ray.DirectionType.ViewportPoint:
                                ray.SetDirectionViewportPoint(_valueVar.GetValue(_vector2Value));
                                break;
                        }
                    }
                    break;

                case Property.Length:
                    // Length is written as given; no range is enforced here.
                    ray.length = _valueVar.GetValue(_floatValue);
                    break;
                case Property.Origin:
                    {
                        // Only Transform and WorldPoint are handled; any other origin type matches
                        // no case and leaves the origin as it was.
                        switch (_originType)
                        {
                            case Ray.OriginType.Transform:
                                {
                                    var transformValue = _valueVar.GetComponent(_transformValue);
                                    ray.SetOrigin(transformValue);
                                }
                                break;
                            case Ray.OriginType.WorldPoint:
                                if (is2D) {
                                    ray.SetOrigin(_valueVar.GetValue(_vector2Value));
                                } else {
                                    ray.SetOrigin(_valueVar.GetValue(_vector3Value));
                                }
                                break;
                        }
                    }
                    break;
            }
        }
    }
}

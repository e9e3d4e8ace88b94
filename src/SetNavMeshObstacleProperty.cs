/*
 * Assigns one NavMeshObstacle setting, chosen by _property, from the matching inspector field or
 * from _valueVar. The obstacle is resolved through _targetVar with _target passed in, and nothing
 * happens when none is found. Each run reads only the single *Value field for the chosen property.
 * OnReset points _target at an obstacle on the action's own GameObject.
 */
using UnityEngine;
using UnityEngine.AI;

namespace GameFlow
{
    [Help("en", "Sets a property of the specified NavMeshObstacle.")]
    [Help("es", "Modifica una propiedad del componente NavMeshObstacle especificado.")]
    [AddComponentMenu("")]
    public sealed class SetNavMeshObstacleProperty : Action
    {
        /// <summary>
        /// The members have no explicit numbers, so reordering them changes which property existing
        /// saved actions set.
        /// </summary>
        public enum Property
        {
            CarveOnlyStationary,
            Carving,
            CarvingMoveThreshold,
            CarvingTimeToStationary,
            Center,
            Height,
            Radius,
            Shape,
            Size,
            Velocity
        }

        [SerializeField]
        NavMeshObstacle _target;

        [SerializeField]
        Variable _targetVar;

        [SerializeField]
        Property _property;

        [SerializeField]
        bool _carveOnlyStationaryValue;

        [SerializeField]
        bool _carvingValue;

        [SerializeField]
        float _carvingMoveThresholdValue;

        [SerializeField]
        float _carvingTimeToStationaryValue;

        [SerializeField]
        Vector3 _centerValue;

        [SerializeField]
        float _heightValue;

        [SerializeField]
        float _radiusValue;

        [SerializeField]
        NavMeshObstacleShape _shapeValue;

        [SerializeField]
        Vector3 _sizeValue;

        [SerializeField]
        Vector3 _velocityValue;

        [SerializeField]
        Variable _valueVar;

        protected override void OnReset()
        {
            _target = gameObject.GetComponent<NavMeshObstacle>();
        }

        protected override void OnExecute()
        {
            var obstacle = _targetVar.GetComponent<NavMeshObstacle>(_target);
            // With no obstacle resolved, the action returns and changes nothing.
            if (obstacle  == null)
                return;

            switch (_property)
                {
                case Property.CarveOnlyStationary:
                    // carveOnlyStationary and the two carving thresholds below only take effect
                    // while carving is enabled.
                    obstacle.carveOnlyStationary = _valueVar.GetValue(_carveOnlyStationaryValue);
                    break;

                case Property.Carving:
                    obstacle.carving = _valueVar.GetValue(_carvingValue);
                    break;

                case Property.CarvingMoveThreshold:
                    obstacle.carvingMoveThreshold = _valueVar.GetValue(_carvingMoveThresholdValue);
                    break;

                case Property.CarvingTimeToStationary:
                    obstacle.carvingTimeToStationary = _valueVar.GetValue(_carvingTimeToStationaryValue);
                    break;

                case Property.Center:
                    obstacle.center = _valueVar.GetValue(_centerValue);
                    break;

                // Radius and Height shape a capsule obstacle and Size shapes a box obstacle, and
                // the Shape case selects which of these the obstacle uses.
                case Property.Radius:
                    obstacle.radius = _valueVar.GetValue(_radiusValue);
                    break;

                case Property.Height:
                    obstacle.height = _valueVar.GetValue(_heightValue);
                    break;

                case Property.Shape:
                    // The Variable's result is cast back to NavMeshObstacleShape.
                    obstacle.shape = (NavMeshObstacleShape)_valueVar.GetValue(_shapeValue);
                    break;

                case Property.Size:
                    obstacle.size = _valueVar.GetValue(_sizeValue);
                    break;

                case Property.Velocity:
                    obstacle.velocity = _valueVar.GetValue(_velocityValue);
                    break;

                default:break;
            }
        }
    }
}

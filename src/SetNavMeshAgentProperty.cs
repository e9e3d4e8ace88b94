/*
 * Assigns one NavMeshAgent setting, picked by _property, from its matching inspector field or from
 * _valueVar. OnExecute first resolves the agent through _targetVar with _target passed in, and it
 * returns without effect if none is found. The switch then reads only the one *Value field for the
 * chosen property and writes it to the agent. OnReset fills _target from an agent on the same
 * GameObject, so a newly added action points at it.
 */
using UnityEngine;
using UnityEngine.AI;

namespace GameFlow
{
    [Help("en", "Sets a property of the specified NavMeshAgent.")]
    [Help("es", "Modifica una propiedad del componente NavMeshAgent especificado.")]
    [AddComponentMenu("")]
    public sealed class SetNavMeshAgentProperty : Action
    {
        /// <summary>
        /// The members have no explicit numbers, so their order fixes the integers stored for saved
        /// actions, and reordering or inserting members changes which property existing actions
        /// set.
        /// </summary>
        public enum Property
        {
            Acceleration,
            AngularSpeed,
            AreaMask,
            AutoBraking,
            AutoRepath,
            AutoTraverseOffMeshLink,
            AvoidancePriority,
            BaseOffset,
            Destination,
            Height,
            NextPosition,
            ObstacleAvoidanceType,
            Path,
            Radius,
            Speed,
            StoppingDistance,
            UpdatePosition,
            UpdateRotation,
            Velocity
        }

        [SerializeField]
        NavMeshAgent _target;

        [SerializeField]
        Variable _targetVar;

        [SerializeField]
        Property _property;

        /// <summary>
        /// There is one field per settable property, and each execution reads just the one that
        /// matches _property.
        /// </summary>
        [SerializeField]
        float _accelerationValue;

        [SerializeField]
        float _angularSpeedValue;

        [SerializeField]
        int _areaMaskValue;

        [SerializeField]
        bool _autoBrakingValue;

        [SerializeField]
        bool _autoRepathValue;

        [SerializeField]
        bool _autoTraverseOffMeshLinkValue;

        [SerializeField]
        int _avoidancePriorityValue;

        [SerializeField]
        float _baseOffsetValue;

        [SerializeField]
        Vector3 _destinationValue;

        [SerializeField]
        float _heightValue;

        [SerializeField]
        Vector3 _nextPositionValue;

        [SerializeField]
        ObstacleAvoidanceType _obstacleAvoidanceTypeValue;

        [SerializeField]
        float _radiusValue;

        [SerializeField]
        float _speedValue;

        [SerializeField]
        float _stoppingDistanceValue;

        [SerializeField]
        bool _updatePositionValue;

        [SerializeField]
        bool _updateRotationValue;

        [SerializeField]
        Vector3 _velocityValue;

        /// <summary>
        /// One Variable is shared by every case, so whatever it holds is read as the type of the
        /// chosen property.
        /// </summary>
        [SerializeField]
        Variable _valueVar;

        protected override void OnReset()
        {
            _target = gameObject.GetComponent<NavMeshAgent>();
        }

        protected override void OnExecute()
        {
            // Without an agent, the action ends here and no setting is touched.
            var agent = _targetVar.GetComponent<NavMeshAgent>(_target);
            if (agent  == null)
                return;

            switch (_property)
                {
                case Property.Acceleration:
                    agent.acceleration = _valueVar.GetValue(_accelerationValue);
                    break;

                case Property.AngularSpeed:
                    agent.angularSpeed = _valueVar.GetValue(_angularSpeedValue);
                    break;

                case Property.AreaMask:
                    // areaMask holds one bit per navigation area index. For example, 1 | 4 = 5
                    // lets the agent use only areas 0 and 2.
                    agent.areaMask = _valueVar.GetValue(_areaMaskValue);
                    break;

                case Property.AutoBraking:
                    agent.autoBraking = _valueVar.GetValue(_autoBrakingValue);
                    break;

                case Property.AutoRepath:
                    agent.autoRepath = _valueVar.GetValue(_autoRepathValue);
                    break;

                case Property.AutoTraverseOffMeshLink:
                    agent.autoTraverseOffMeshLink = _valueVar.GetValue(_autoTraverseOffMeshLinkValue);
                    break;

                case Property.AvoidancePriority:
                    agent.avoidancePriority = _valueVar.GetValue(_avoidancePriorityValue);
                    break;

                case Property.BaseOffset:
                    agent.baseOffset = _valueVar.GetValue(_baseOffsetValue);
                    break;

                case Property.Destination:
                    // Writing destination makes the agent plan a path to that point, the same
                    // effect as the Vector3 form of SetNavMeshAgentDestination.
                    agent.destination = _valueVar.GetValue(_destinationValue);
                    break;

                case Property.Height:
                    agent.height = _valueVar.GetValue(_heightValue);
                    break;

                case Property.NextPosition:
                    // nextPosition moves the agent's simulated position. Whether the GameObject
                    // follows depends on updatePosition, which the UpdatePosition case sets.
                    agent.nextPosition = _valueVar.GetValue(_nextPositionValue);
                    break;

                case Property.ObstacleAvoidanceType:
                    // The Variable's result is cast back to ObstacleAvoidanceType.
                    agent.obstacleAvoidanceType = (ObstacleAvoidanceType)_valueVar.GetValue(_obstacleAvoidanceTypeValue);
                    break;

                case Property.Radius:
                    agent.radius = _valueVar.GetValue(_radiusValue);
                    break;

                case Property.Speed:
                    agent.speed = _valueVar.GetValue(_speedValue);
                    break;

                case Property.StoppingDistance:
                    agent.stoppingDistance = _valueVar.GetValue(_stoppingDistanceValue);
                    break;

                case Property.UpdatePosition:
                    // With updatePosition false, the agent keeps simulating but no longer moves
                    // its transform.
                    agent.updatePosition = _valueVar.GetValue(_updatePositionValue);
                    break;

                case Property.UpdateRotation:
                    agent.updateRotation = _valueVar.GetValue(_updateRotationValue);
                    break;

                case Property.Velocity:
                    agent.velocity = _valueVar.GetValue(_velocityValue);
                    break;

                default:break;
            }
        }
    }
}

/*
 * Sends a NavMeshAgent toward a destination given either as a Transform or as a Vector3, as chosen
 * by _destinationType. Three read-only properties resolve the agent and the destination through
 * their Variables. OnExecute then routes to one of two static Execute overloads, which skip the
 * call when the agent, or a Transform destination, is null.
 */
using UnityEngine;
using UnityEngine.AI;

namespace GameFlow
{
    [Help("en", "Sets the destination of the specified NavMeshAgent component.")]
    [Help("es", "Fija el destino del componente NavMeshAgent especificado.")]
    [AddComponentMenu("")]
    public sealed class SetNavMeshAgentDestination : Action
    {
        public enum DestinationType
        {
            Transform = 0,
            Vector3 = 1
        }

        [SerializeField]
        NavMeshAgent _agent;

        [SerializeField]
        Variable _agentVar;

        [SerializeField]
        DestinationType _destinationType;

        [SerializeField]
        Transform _destinationTransform;

        [SerializeField]
        Vector3 _destinationVector3;

        [SerializeField]
        Variable _destinationVar;

        public NavMeshAgent agent { get { return _agentVar.GetValue(_agent) as NavMeshAgent; } }
        public Transform destinationTransform { get { return _destinationVar.GetComponent<Transform>(_destinationTransform); } }
        /// <summary>
        /// Both destination getters read the same _destinationVar, so it supplies a Transform or a
        /// Vector3 depending on _destinationType.
        /// </summary>
        public Vector3 destinationVector3 { get { return _destinationVar.GetValue(_destinationVector3); } }

        protected override void OnReset()
        {
            // Uses the non-generic GetComponent with an as cast, so _agent becomes null when this
            // GameObject has no NavMeshAgent.
            _agent = gameObject.GetComponent(typeof(NavMeshAgent)) as NavMeshAgent;
        }

        protected override void OnExecute()
        {
            switch (_destinationType)
                {
                case DestinationType.Transform:
                    Execute(agent, destinationTransform);
                    break;

                case DestinationType.Vector3:
                    Execute(agent, destinationVector3);
                    break;
            }
        }

        public static void Execute(NavMeshAgent agent, Transform destination)
        {
            if (agent != null && destination != null)
            {
                // The Transform's position is copied at this moment, so later movement of that
                // Transform does not change the agent's destination unless the action runs again.
                agent.SetDestination(destination.position);
            }
        }

        public static void Execute(NavMeshAgent agent, Vector3 destination)
        {
            if (agent != null)
            {
                agent.SetDestination(destination);
            }
        }

        protected override void OnDelegate()
        {
            Skip();
        }
    }
}

// Stand-in of the Unity engine, written from the callers in src/.
// No navigation mesh is built: an agent keeps its settings, SetDestination gives it a path straight to
// the destination, and the remaining distance is the distance from the agent to it.
namespace UnityEngine.AI
{
    public enum ObstacleAvoidanceType { HighQualityObstacleAvoidance = 4 }

    public enum NavMeshObstacleShape { Box = 1 }

    public enum NavMeshPathStatus { PathComplete = 0 }

    public sealed class NavMeshAgent : Behaviour
    {
        Vector3 _destination;

        public float acceleration { get; set; } = 8f;
        public float angularSpeed { get; set; } = 120f;
        public int areaMask { get; set; } = -1;
        public bool autoBraking { get; set; } = true;
        public bool autoRepath { get; set; } = true;
        public bool autoTraverseOffMeshLink { get; set; } = true;
        public int avoidancePriority { get; set; } = 50;
        public float baseOffset { get; set; }
        public float height { get; set; } = 2f;
        public Vector3 nextPosition { get; set; }
        public ObstacleAvoidanceType obstacleAvoidanceType { get; set; } = ObstacleAvoidanceType.HighQualityObstacleAvoidance;
        public float radius { get; set; } = 0.5f;
        public float speed { get; set; } = 3.5f;
        public float stoppingDistance { get; set; }
        public bool updatePosition { get; set; } = true;
        public bool updateRotation { get; set; } = true;
        public Vector3 velocity { get; set; }

        public bool hasPath { get; private set; }
        public Vector3 destination { get { return _destination; } set { SetDestination(value); } }
        public Vector3 desiredVelocity { get { return velocity; } }
        /// <summary>
        /// Fixed at true here, with isOnOffMeshLink, isPathStale and pathPending fixed at false,
        /// whereas Unity derives each from the agent's actual navigation mesh state.
        /// </summary>
        public bool isOnNavMesh { get { return true; } }
        public bool isOnOffMeshLink { get { return false; } }
        public bool isPathStale { get { return false; } }
        public bool pathPending { get { return false; } }
        /// <summary>
        /// Always PathComplete in this stub, whereas Unity reports PathPartial or PathInvalid when
        /// the destination cannot be fully reached.
        /// </summary>
        public NavMeshPathStatus pathStatus { get { return NavMeshPathStatus.PathComplete; } }
        public Vector3 pathEndPosition { get { return _destination; } }
        public Vector3 steeringTarget { get { return _destination; } }
        /// <summary>
        /// Nothing here moves the transform toward the destination, so this shrinks only when other
        /// code moves the agent, while Unity measures along the path as the agent travels it.
        /// </summary>
        public float remainingDistance { get { return hasPath ? Vector3.Distance(transform.position, _destination) : 0f; } }

        public bool SetDestination(Vector3 target)
        {
            _destination = target;
            hasPath = true;
            return true;
        }
    }

    public sealed class NavMeshObstacle : Behaviour
    {
        public bool carveOnlyStationary { get; set; } = true;
        public bool carving { get; set; }
        public float carvingMoveThreshold { get; set; } = 0.1f;
        public float carvingTimeToStationary { get; set; } = 0.5f;
        public Vector3 center { get; set; }
        public float height { get; set; } = 1f;
        public float radius { get; set; } = 0.5f;
        public NavMeshObstacleShape shape { get; set; } = NavMeshObstacleShape.Box;
        public Vector3 size { get; set; } = new Vector3(1f, 1f, 1f);
        public Vector3 velocity { get; set; }
    }

    public sealed class OffMeshLink : Behaviour
    {
        public bool activated { get; set; } = true;
        public int area { get; set; }
        public bool autoUpdatePositions { get; set; }
        public bool biDirectional { get; set; } = true;
        public float costOverride { get; set; } = -1f;
        public Transform endTransform { get; set; }
        public Transform startTransform { get; set; }
        public bool occupied { get { return false; } }
    }
}

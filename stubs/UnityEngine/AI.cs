// Stand-in for Unity's navigation (UnityEngine.AI): a NavMeshAgent that walks straight to its destination at its speed each frame; there is no navigation mesh.
namespace UnityEngine.AI
{
    public enum ObstacleAvoidanceType { NoObstacleAvoidance = 0, LowQualityObstacleAvoidance = 1, MedQualityObstacleAvoidance = 2, GoodQualityObstacleAvoidance = 3, HighQualityObstacleAvoidance = 4 }
    public enum NavMeshPathStatus { PathComplete = 0, PathPartial = 1, PathInvalid = 2 }

    /// <summary>Walks its transform in a straight line to the destination at speed, turning towards it at angularSpeed, until within stoppingDistance.</summary>
    public class NavMeshAgent : Behaviour, IFrameTick, IEngineBehaviour
    {
        public float speed = 3.5f, angularSpeed = 120f, acceleration = 8f, stoppingDistance, baseOffset, radius = 0.5f, height = 2f;
        public bool updateRotation = true, updatePosition = true, updateUpAxis = true, autoBraking = true, autoRepath = true, autoTraverseOffMeshLink = true, isStopped;
        public int areaMask = -1, avoidancePriority = 50, agentTypeID;
        public ObstacleAvoidanceType obstacleAvoidanceType = ObstacleAvoidanceType.HighQualityObstacleAvoidance;
        Vector3 target, velocityValue, desired, simulated;
        bool hasPathValue, simulatedSet;

        public Vector3 destination { get { return hasPathValue ? target : nextPosition; } set { SetDestination(value); } }
        public bool SetDestination(Vector3 target)
        {
            if (!isActiveAndEnabled) { Debug.LogError("\"SetDestination\" can only be called on an active agent that has been placed on a NavMesh."); return false; }
            this.target = target;
            hasPathValue = true;
            return true;
        }
        public bool hasPath { get { return hasPathValue; } }
        public bool pathPending { get { return false; } }
        public bool isOnNavMesh { get { return isActiveAndEnabled; } }
        public bool isOnOffMeshLink { get { return false; } }
        public NavMeshPathStatus pathStatus { get { return NavMeshPathStatus.PathComplete; } }
        /// <summary>The straight distance left to the destination (0 without a path).</summary>
        public float remainingDistance { get { return hasPathValue ? Vector3.Distance(nextPosition, target) : 0f; } }
        public Vector3 steeringTarget { get { return hasPathValue ? target : nextPosition; } }
        public Vector3 velocity { get { return velocityValue; } set { velocityValue = value; } }
        public Vector3 desiredVelocity { get { return desired; } }
        public Vector3 nextPosition
        {
            get { return updatePosition || !simulatedSet ? transform.position : simulated; }
            set { simulated = value; simulatedSet = true; if (updatePosition) transform.position = value; }
        }
        public void Stop() { isStopped = true; velocityValue = Vector3.zero; }
        public void Resume() { isStopped = false; }
        public void ResetPath() { hasPathValue = false; velocityValue = desired = Vector3.zero; }
        public bool Warp(Vector3 newPosition) { transform.position = newPosition; simulated = newPosition; simulatedSet = true; ResetPath(); return true; }
        public void Move(Vector3 offset) { nextPosition = nextPosition + offset; }

        void IEngineBehaviour.OnStateChanged(bool activeAndEnabled) { if (!activeAndEnabled) ResetPath(); }

        void IFrameTick.FrameTick(float deltaTime)
        {
            desired = velocityValue = Vector3.zero;
            if (!hasPathValue || isStopped || deltaTime <= 0) return;
            var pos = nextPosition;
            var to = target - pos;
            float dist = to.magnitude;
            if (dist <= stoppingDistance || dist < 1e-6f) return;
            desired = to / dist * speed;
            var step = to / dist * Mathf.Min(speed * deltaTime, dist);
            velocityValue = step / deltaTime;
            simulated = speed * deltaTime >= dist ? target : pos + step; simulatedSet = true;
            if (updatePosition) transform.position = simulated;
            var flat = new Vector3(to.x, 0f, to.z);
            if (updateRotation && flat.sqrMagnitude > 1e-8f)
                transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(flat), angularSpeed * deltaTime);
        }
    }
}

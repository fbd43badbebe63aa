// Stand-in for Unity's navigation (UnityEngine.AI): a NavMeshAgent that walks straight to its destination at its speed each frame; there is no navigation mesh.
namespace UnityEngine.AI
{
    /// <summary>Walks its transform in a straight line to the destination at speed, turning towards it at angularSpeed, until within stoppingDistance.</summary>
    public class NavMeshAgent : Behaviour, IFrameTick, IEngineBehaviour
    {
        public float speed = 3.5f, angularSpeed = 120f, stoppingDistance;
        public bool updateRotation = true, updatePosition = true, isStopped;
        Vector3 target, simulated;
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
        /// <summary>The straight distance left to the destination (0 without a path).</summary>
        public float remainingDistance { get { return hasPathValue ? Vector3.Distance(nextPosition, target) : 0f; } }
        public Vector3 nextPosition
        {
            get { return updatePosition || !simulatedSet ? transform.position : simulated; }
            set { simulated = value; simulatedSet = true; if (updatePosition) transform.position = value; }
        }
        public void Stop() { isStopped = true; }
        public void Resume() { isStopped = false; }
        public void ResetPath() { hasPathValue = false; }

        void IEngineBehaviour.OnStateChanged(bool activeAndEnabled) { if (!activeAndEnabled) ResetPath(); }

        void IFrameTick.FrameTick(float deltaTime)
        {
            if (!hasPathValue || isStopped || deltaTime <= 0) return;
            var pos = nextPosition;
            var to = target - pos;
            float dist = to.magnitude;
            if (dist <= stoppingDistance || dist < 1e-6f) return;
            var step = to / dist * Mathf.Min(speed * deltaTime, dist);
            simulated = speed * deltaTime >= dist ? target : pos + step; simulatedSet = true;
            if (updatePosition) transform.position = simulated;
            var flat = new Vector3(to.x, 0f, to.z);
            if (updateRotation && flat.sqrMagnitude > 1e-8f)
                transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(flat), angularSpeed * deltaTime);
        }
    }
}

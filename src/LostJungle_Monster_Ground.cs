/*
 * Drives a beast that moves on the navigation mesh. Awake sets its movement ranges and gets the
 * NavMeshAgent, and Start switches the agent on. The Patrol and Attack coroutines steer the beast
 * while m_state stays PATROL or ATTACK. Patrol first returns to the spawn point, then loops
 * through arriving, idling and picking a new random point near the spawn point. Attack chases the
 * player, stops at attack range and lands one hit per attack animation, and both coroutines feed
 * the animator a smoothed turn rate from GetAngularVelocity.
 */
using UnityEngine;
using UnityEngine.AI;
using System.Collections;

public class LostJungle_Monster_Ground : LostJungle_Monster
{
    private NavMeshAgent m_navMeshAgent;
    private float m_patrolRadius;

    /// <summary>
    /// These hold the yaw from the previous GetAngularVelocity call and the running turn rate, and
    /// both persist across frames so the rate can be averaged.
    /// </summary>
    private float lastDir;
    private float angularVelocity;

    protected override void Awake()
    {
        base.Awake();

        // These values are set after base.Awake, so they replace any the base class sets, and
        // subclasses set their own health and damage only after this runs.
        m_patrolSpeed = 1.5f;
        m_chaseSpeed = 4f;
        m_patrolRadius = 6f;
        m_attackRange = 3f;
        m_sightRange = 15f;

        m_navMeshAgent = GetComponent<NavMeshAgent>();
    }

    protected override void Start()
    {
        base.Start();
        m_navMeshAgent.enabled = true;
    }

    protected override IEnumerator Patrol()
    {
        yield return new WaitUntil(() => (null != m_navMeshAgent));

        m_navMeshAgent.speed = m_patrolSpeed;
        // A stopping distance of zero makes the arrival loop below wait until the beast stands
        // practically on the point.
        m_navMeshAgent.stoppingDistance = 0f;

        if (m_navMeshAgent.enabled)
            m_navMeshAgent.SetDestination(m_spawnPoint);

        while (m_state == MONSTER_STATE.PATROL)
        {
            if (m_navMeshAgent.enabled)
            {
                do
                {
                    m_anim.SetFloat("_angularVelocity", GetAngularVelocity());
                    yield return new WaitForEndOfFrame();
                }
                while (m_navMeshAgent.remainingDistance > 1e-3f);

                m_anim.SetFloat("_moveSpeed", 0f);
                // Random.Range(0, 4) on ints yields 0 to 3, so the idle blend is 0, 1/3, 2/3 or 1.
                m_anim.SetFloat("_idleType", Random.Range(0, 4) / 3f);
                yield return new WaitForSeconds(Random.Range(3.5f, 6f));

                // A new random point is tried once per frame until the agent reports a path to it.
                do {
                    Vector3 patrolTargetPos = RandomDestination(m_spawnPoint, m_patrolRadius);
                    m_navMeshAgent.SetDestination(patrolTargetPos);
                    yield return null;
                } while (!m_navMeshAgent.hasPath);

                m_anim.SetFloat("_moveSpeed", m_patrolSpeed);
            }
            yield return null;
        }
    }

    protected override IEnumerator Attack(GameObject _player)
    {
        GameObject target = null;
        m_navMeshAgent.speed = m_chaseSpeed;
        // Because the stopping distance equals the attack range, the agent halts there, and that
        // ends the chase loop below.
        m_navMeshAgent.stoppingDistance = m_attackRange;

        while (m_state == MONSTER_STATE.ATTACK)
        {
            if (m_navMeshAgent.enabled)
            {
                if (m_navMeshAgent.SetDestination(_player.transform.position))
                {
                    target = _player;
                    m_anim.SetFloat("_moveSpeed", m_chaseSpeed);

                    do
                    {
                        // The destination is renewed every frame because the player keeps moving.
                        m_navMeshAgent.SetDestination(target.transform.position);
                        m_anim.SetFloat("_angularVelocity", GetAngularVelocity());
                        yield return new WaitForEndOfFrame();
                    }
                    while (m_navMeshAgent.remainingDistance > m_attackRange);

                    // remainingDistance is measured along the path, so the straight-line distance
                    // is checked again before striking.
                    if (Vector3.Distance(target.transform.position, gameObject.transform.position) <= m_attackRange)
                    {
                        // The look target uses the beast's own height, so it turns only around Y,
                        // taking 0.8 seconds.
                        iTween.LookTo(gameObject, new Vector3(target.transform.position.x, transform.position.y, target.transform.position.z), 0.8f);
                        m_anim.SetBool("_attack", true);
                        // As with the idle blend, the attack blend is 0, 1/3, 2/3 or 1.
                        m_anim.SetFloat("_attackType", Random.Range(0, 4) / 3f);

                        // Damage goes out only once the animator is in the Attack state, and the
                        // next swing waits until that state is left, so each animation cycle deals
                        // one hit of m_damage.
                        yield return new WaitUntil(() => (m_anim.GetCurrentAnimatorStateInfo(0).IsName("Attack")));
                        target.SendMessage("ChangeHP", -m_damage);
                        m_anim.SetBool("_attack", false);
                        yield return new WaitWhile(() => (m_anim.GetCurrentAnimatorStateInfo(0).IsName("Attack")));
                    }
                }
                else
                {
                    Debug.Log("Unreachable.");
                    yield return null;
                }
            }
            yield return null;
        }
    }

    protected override void OnDeath()
    {
        base.OnDeath();
        // Disabling the agent halts movement, and the StopAllCoroutines call ends Patrol and
        // Attack. Subclasses start their fade after this returns, so the fade is not stopped.
        m_navMeshAgent.enabled = false;
        StopAllCoroutines();
    }

    private Vector3 RandomDestination(Vector3 _origin, float _radius)
    {
        // This picks a random distance up to _radius and an angle, then offsets the origin on the
        // ground plane and keeps its height.
        float r = Random.Range(0f, _radius);
        float theta = Random.Range(0f, 360f);
        return _origin + new Vector3(r * Mathf.Cos(theta), 0, r * Mathf.Sin(theta));
    }

    private float GetAngularVelocity()
    {
        float dir = transform.eulerAngles.y;
        var deltaDir = dir - lastDir;
        // The yaw change is wrapped into -180..180 and 10% of it is blended into the running rate.
        // For example, a last yaw of 350 and a current yaw of 10 give -340, which wraps to 20, so
        // a rate of 0 becomes 2.
        deltaDir = (deltaDir > 180) ? deltaDir - 360 : deltaDir;
        deltaDir = (deltaDir < -180) ? deltaDir + 360 : deltaDir;
        angularVelocity = 0.9f * angularVelocity + 0.1f * deltaDir;
        lastDir = dir;
        return angularVelocity;
    }
}

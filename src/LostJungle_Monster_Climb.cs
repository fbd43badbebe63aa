/*
 * Climbing monster whose Attack and Patrol coroutines each wait one frame and then end, so after
 * the base class switches state it performs no behaviour; its death handling is entirely the base
 * OnDeath.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.AI;

public class LostJungle_Monster_Climb : LostJungle_Monster
{
    private NavMeshAgent m_navMeshAgent;

    protected override IEnumerator Attack(GameObject _target)
    {
        yield return null;
    }

    protected override IEnumerator Patrol()
    {
        yield return null;
    }

    protected override void OnDeath()
    {
        base.OnDeath();
    }
}

/*
 * Flying monster that keeps the base HP and damage and sets a 1 patrol speed, 1.5 chase speed, 4.5
 * attack range and 15 sight range. Its Patrol idles frame by frame while in PATROL, and its Attack
 * yields once and ends.
 */
using UnityEngine;
using System.Collections;

public class LostJungle_Monster_Fly : LostJungle_Monster
{
    //飞行监视模式参数
    protected override void Awake()
    {
        base.Awake();
        m_patrolSpeed = 1f;
        m_chaseSpeed = 1.5f;
        m_attackRange = 4.5f;
        m_sightRange = 15f;
    }

    protected override void Start()
    {
        base.Start();
    }

    protected override IEnumerator Attack(GameObject _target)
    {
        yield return null;
    }

    protected override IEnumerator Patrol()
    {
        // The loop exits once Update moves the state away from PATROL, even if the coroutine was
        // not stopped by its handle.
        while (m_state == MONSTER_STATE.PATROL)
        {
            yield return null;
        }
    }


    protected override void OnDeath()
    {
        base.OnDeath();
    }
}

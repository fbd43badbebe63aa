/*
 * Explodes a barrel on OnHitBoom: shows its Boom child, sends BoomDeath to each enemy from
 * DeadAwake_OverConditions within 8 units, and plays the boom sound that Start looks up.
 */
using UnityEngine;
using System.Collections.Generic;

public class DeadAwake_BarrelBoom : MonoBehaviour {

    private Transform m_tran;
    
    private void Start()
    {
        DeadAwake_EnemyAudio.instance.FindAudio("boom");
        m_tran = transform;
    }

    public void OnHitBoom()
    {
        m_tran.Find("Boom").gameObject.SetActive(true);

        List<Transform> enmeys = GameObject.Find("MsCtrl").GetComponent<DeadAwake_OverConditions>().GetEnemy();
        // Walking an array copy means changes ReduceEnemy may make to the list during BoomDeath
        // cannot break the loop.
        Transform[] targets = new Transform[enmeys.Count];
        int k = 0;
        foreach (Transform item in enmeys)
        {
            targets[k] = item;
            k++;
        }
        int count = enmeys.Count;
        for (k = 0; k < count; k++)
        {
            if (Vector3.Distance(m_tran.position, targets[k].transform.position) <= 8)
            {
                targets[k].SendMessage("BoomDeath");
            }
        }
        DeadAwake_EnemyAudio.instance.PlayAuio("boom");
    }
}

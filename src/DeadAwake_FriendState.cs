/*
 * Keeps HP for the player or a hostage, chosen by whether the object is named Player: the player
 * reports each hit to the GetHit panel, a hostage gets GetHit or GetDeath messages, and either one
 * reaching 0 calls Failure.
 */
using UnityEngine;

public class DeadAwake_FriendState : MonoBehaviour
{

    private Transform m_tran;
    //生命值
    private int hp;
    private bool isSurvival;

    //显示伤害
    private DeadAwake_GetHitPanel getHit_CScript;

    private void Start()
    {
        m_tran = transform;
        if (m_tran.name == "Player")
        {
            hp = DeadAwake_PlayerDataCtrl._playerMold._playerHp;
            getHit_CScript = GameObject.Find("Canvas").transform.Find("GetHit").GetComponent<DeadAwake_GetHitPanel>();
        }
        else
        {
            hp = DeadAwake_PlayerDataCtrl._playerMold._hostagesHp;
            isSurvival = true;
        }
    }

    //减少血量
    public void ReduceHp(int attackType)
    {
        // Every call removes exactly one HP; attackType only reaches the panel.
        hp--;

        if (isSurvival)
        {
            if (hp > 0)
            {
                m_tran.SendMessage("GetHit");
            }
            else if (hp <= 0)
            {
                m_tran.SendMessage("GetDeath");
            }
        }
        else
        {
            getHit_CScript.GetHit(attackType, hp);
        }

        if (hp <= 0)
        {
            GameObject.Find("MsCtrl").GetComponent<DeadAwake_OverConditions>().Failure();
        }

    }
}

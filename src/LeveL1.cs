/*
 * Registers four callbacks with the sibling NeskKongLong in Awake; the start callback schedules
 * Hint after 4 seconds, and the others are empty.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class LeveL1 : MonoBehaviour
{

    private void Awake()
    {
        GetComponent<NeskKongLong>().SetCallBackFuns(callstart, calldeath, callcreat, callbosscreat);
    }
    /// <summary>
    /// 场景开始调用
    /// </summary>

    void callstart()
    {
        Invoke("Hint", 4f);
    }

    void Hint()
    {
    }

    /// <summary>
    /// 遍地都是飞龙时候
    /// </summary>

    void calldeath()
    {
    }
    /// <summary>
    /// 飞龙生成就调用
    /// </summary>

    void callcreat()
    {
    }

    void callbosscreat()
    {

    }

}

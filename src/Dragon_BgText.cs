/*
 * Hides the start background once it has been pulled down. dragon_MenuNum is static, so the count
 * survives scene reloads, and Start hides the page on later visits.
 */
using UnityEngine;

public class Dragon_BgText : MonoBehaviour
{
    public static int dragon_MenuNum = 0;

    void Start()
    {
        if (dragon_MenuNum > 0)
        {
            transform.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 下拉开始页面
    /// </summary>
    public void PullDown()
    {
        transform.gameObject.SetActive(false);
        dragon_MenuNum++;
    }

    /// <summary>
    /// 上拉背包页面
    /// </summary>
    public void PullUp() { }

    /// <summary>
    /// 右滑进度页面
    /// </summary>
    public void MakeUp() { }

    /// <summary>
    /// 左滑商店页面
    /// </summary>
    public void LowerNock() { }

}

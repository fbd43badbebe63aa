/*
 * Drives the bow-draw charge bar through the static _instance set in Awake: it is shown empty,
 * filled from the current draw value, then hidden.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 拉弓蓄力条
/// </summary>
public class Anger : MonoBehaviour
{
    public static Anger _instance;
    public GameObject angerShow;//蓄力条
    public Image angerFill;//蓄力进度

    private void Awake()
    {
        _instance = this;
    }

    public void ShowAnger()
    {
        angerShow.SetActive(true);
        angerFill.fillAmount = 0;
    }

    public void CloseAngerShow()
    {
        angerShow.SetActive(false);
    }

    /// <summary>
    /// 更新蓄力：当前值，最大值，可发射值
    /// </summary>
    public void UpdateAngerShow(float _value, float _max, float _shoot)
    {
        // The fill is value over max, so a value of 3 with a max of 6 fills half the bar.
        angerFill.fillAmount = _value / _max;
        // Red only when strictly above the shoot value; equal stays white.
        angerFill.color = _value > _shoot ? Color.red : Color.white;
    }
}

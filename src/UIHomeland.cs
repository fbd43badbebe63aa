/*
 * Toggles the homeland panel with a 0.3 second slide between the menu bar's down and up points,
 * and ignores clicks while a slide runs.
 */
using UnityEngine;
using DG.Tweening;
/// <summary>
/// 家园界面
/// </summary>
public class UIHomeland : Singleton<UIHomeland>
{
    private bool isrun;
    private bool isshow;
    public GameObject HomelandUIshow;
    /// <summary>
    /// 切换状态
    /// </summary>
    public void TranState()
    {
        // isrun is cleared only in the tween callbacks, so a click mid-slide is dropped rather
        // than queued.
        if (!isrun)
        {
            isrun = true;
            if (!isshow)
            {
                HomelandUIshow.SetActive(true);
                HomelandUIshow.transform.DOMove(MeunBar._instance.downpoint.position, 0.3f, false).OnComplete(() =>
                {
                    isshow = true;
                    isrun = false;
                });
            }
            else
            {
                HomelandUIshow.transform.DOMove(MeunBar._instance.uppoint.position, 0.3f, false).OnComplete(() =>
                {
                    isshow = false;
                    isrun = false;
                    // Hidden only after sliding up, so isshow and the active state stay in step.
                    HomelandUIshow.SetActive(false);
                });
            }
        }
    }
}

/*
 * The equipment menu panel. TranState slides it down to MeunBar's lower point, or back up, over
 * 0.3 seconds, and the buttons toggle the arsenal and skill panels.
 */
using UnityEngine;
using DG.Tweening;

public class EquipmentUI : Singleton<EquipmentUI> {

    private bool isrun = false;
    private bool isshow = false;

    public GameObject EquipmentUIshow;

    /// <summary>
    /// 转态修改
    /// </summary>
    public void TranState()
    {
        // isrun blocks new toggles while a slide runs, and the panel is deactivated only after it
        // has finished sliding up.
        if (!isrun)
        {
            isrun = true;
            if (isshow == false)
            {
                EquipmentUIshow.SetActive(true);
                EquipmentUIshow.transform.DOMove(MeunBar._instance.downpoint.position, 0.3f).OnComplete(() => { isshow = true; isrun = false; });
            }
            else
            {
                EquipmentUIshow.transform.DOMove(MeunBar._instance.uppoint.position, 0.3f).OnComplete(() => { isshow = false; isrun = false; EquipmentUIshow.SetActive(false); });
            }
        }
    }


    public void OnBtnBowUI()
    {
    }

    /// <summary>
    /// 打开弹药库
    /// </summary>
    public void OnBtnArrow()
    {
        Singleton<ArsenalUI>._instance.TranState();
    }
    /// <summary>
    /// 打开道具库
    /// </summary>
    public void OnBtnProp()
    {
        Singleton<UISkillCol>._instance.TranState();
    }
}

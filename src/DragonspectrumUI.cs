/*
 * Drives a slide-in monster catalogue panel. TranState tweens the panel between the menu bar's
 * down and up anchor points. The left and right buttons step an index through DragonLists, and
 * SetDragonMessage refills the name, icon, description and stat texts from DragonspectrumData. Two
 * flags gate the toggle, so a click during the 0.3 second slide is ignored. The index wraps at
 * both ends, so stepping lands on a valid entry whenever the list is not empty.
 */
using UnityEngine;
using UnityEngine.UI;

using DG.Tweening;
using System.Text;
/// <summary>
/// 召唤书
/// </summary>
public class DragonspectrumUI : Singleton<DragonspectrumUI>
{
    /// <summary>
    /// Set while a slide tween plays; TranState ignores calls until the tween's completion callback
    /// clears it.
    /// </summary>
    private bool isrun;
    /// <summary>
    /// True once the panel has finished sliding down to its shown spot; decides which way the next
    /// toggle moves it.
    /// </summary>
    private bool isshow;
    /// <summary>
    /// 主界面
    /// </summary>
    public GameObject DragonspectrumUIshow;
    /// <summary>
    /// 怪兽集合
    /// </summary>
    public int[] DragonLists;
    /// <summary>
    /// 下标
    /// </summary>
    int index;
    #region 召唤书UI
    /// <summary>
    /// 解释说明
    /// </summary>
    public Text expshuoming;
    /// <summary>
    /// 详细信息
    /// </summary>
    public Text xiangxixinxi;
    /// <summary>
    /// 怪兽名称
    /// </summary>
    public Text nameshow;
    /// <summary>
    /// 怪兽图标
    /// </summary>
    public Image icoshow;
    #endregion
    /// <summary>
    /// 切换状态
    /// </summary>
    public void TranState()
    {
        if (!isrun)
        {
            isrun = true;
            if (!isshow)
            {
                DragonspectrumUIshow.SetActive(true);
                // Activated before the tween so the panel is visible while it slides in; both
                // flags change only in OnComplete, 0.3 seconds later.
                DragonspectrumUIshow.transform.DOMove(MeunBar._instance.downpoint.position, 0.3f, false).OnComplete(() =>
                {
                    isshow = true;
                    isrun = false;
                });
            }
            else
            {
                DragonspectrumUIshow.transform.DOMove(MeunBar._instance.uppoint.position, 0.3f, false).OnComplete(() =>
                {
                    isshow = false;
                    isrun = false;
                    // Deactivated only after the slide-up ends, so the panel is seen leaving and
                    // isshow matches its active state.
                    DragonspectrumUIshow.SetActive(false);
                });
            }
        }
    }
    /// <summary>
    /// 左侧按钮
    /// </summary>
    public void OnBtnLeft()
    {
        index -= 1;
        SetDragonMessage();
    }
    /// <summary>
    /// 右侧按钮
    /// </summary>
    public void OnBtnRight()
    {
        index += 1;
        SetDragonMessage();
    }
    /// <summary>
    /// 刷新怪兽的信息
    /// </summary>
    void SetDragonMessage()
    {
        // Wraps the index: with 5 entries, stepping right from 4 gives 5, which resets to 0, and
        // stepping left from 0 gives -1, which becomes 4.
        if (index >= DragonLists.Length)
        {
            index = 0;
        }
        else if(index < 0)
        {
            index = DragonLists.Length - 1;
        }
        // An id with no data leaves all fields showing the previous monster.
        DragonspectrumClass dragonclass = DragonspectrumData._instance.TryGetInfoId(DragonLists[index]);
        if (dragonclass != null)
        {
            StringBuilder exp = new StringBuilder();
            // Description parts are joined with a space after each one, the last included.
            foreach(string part in dragonclass.explain)
            {
                exp.AppendFormat(part + " ");
            }
            expshuoming.text = exp.ToString();
            StringBuilder xiangx = new StringBuilder();
            xiangx.AppendFormat("攻击力：{0}\r\n", dragonclass.attack);
            xiangx.AppendFormat("速度：{0}\r\n", dragonclass.speed);
            xiangx.AppendFormat("血量：{0}\r\n", dragonclass.hp);
            xiangx.AppendFormat("击杀奖励：{0}金币\r\n", dragonclass.jsgrade);
            xiangxixinxi.text = xiangx.ToString();
            nameshow.text = dragonclass.name;
            // Icons are loaded by name from the DragonIco Resources folder; a missing sprite keeps
            // the previous icon rather than clearing it.
            Sprite spr = Resources.Load<Sprite>("DragonIco/" + dragonclass.ico);
            if (spr != null)
            {
                icoshow.sprite = spr;
            }
        }
    }
}

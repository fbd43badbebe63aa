/*
 * Purchase panel for arrows. TranState slides the panel between the MeunBar down and up points.
 * SetBowShow fills it for one id from BowDataCol, On_ValueChanged cleans and prices the quantity
 * field, and On_Buy_BtnClick charges gold through UIGradeCol and credits UIMywarehouse. mbowinfo
 * is the shared state: SetBowShow sets it and On_Btn_Buy only opens the confirm box when it is
 * set. A successful purchase clears it, so SetBowShow must run again before the next buy.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Text;
using DG.Tweening;

//兵工厂购买
public class ArsenalUI : Singleton<ArsenalUI>
{
    /// <summary>
    /// isrun blocks re-entry while the 0.3 s slide runs, and isshow records which end the panel
    /// rests at.
    /// </summary>
    private bool isrun;
    private bool isshow;
    public Bow_player mbowinfo;
    public GameObject ArsenalUIshow;
    public Text bowexplainshow;
    public Text bownameshow;
    public Text bowgra;
    public Text bowSurplusnum;
    public GameObject buymes;
    public InputField minputfield;
    public Text gradeshow;
    public int buynum;
    public Text Thecurrentholdshow;
    public void TranState()
    {
        if(!isrun)
        {
            isrun=true;
            if(!isshow)
            {
                ArsenalUIshow.SetActive(true);
                ArsenalUIshow.transform.DOMove(Singleton<MeunBar>._instance.downpoint.position,0.3f).OnComplete(()=>
                {
                    isshow=true;
                    isrun=false;
                });
            }
            else
            {
                ArsenalUIshow.transform.DOMove(Singleton<MeunBar>._instance.uppoint.position,0.3f).OnComplete(()=>
                {
                    isshow=false;
                    isrun=false;
                    // Deactivated only after the upward slide finishes, so the exit motion stays
                    // visible.
                    ArsenalUIshow.SetActive(false);
                });
            }
        }
    }

    public void SetBowShow(int _id)
    {
        mbowinfo=BowDataCol._instance.GetBowInfo(_id);
        StringBuilder msb=new StringBuilder();

        msb.AppendFormat("伤害:{0}\r\n",mbowinfo.bow_Hurt);
        msb.AppendFormat("精度:{0}\r\n",mbowinfo.bow_Hurt);
        msb.AppendFormat("精度:{0}\r\n",mbowinfo.bow_Speed);
        string s=string.Empty;
        // Intro lines are joined with spaces, which leaves a trailing space.
        foreach (string intro in mbowinfo.introducelist)
        {
            s+=intro+" ";
        }
        msb.AppendFormat("说明:{0}\r\n",s);
        bowexplainshow.text=msb.ToString();

        bownameshow.text=mbowinfo.bow_Name;

        bowgra.text="单价/"+mbowinfo.bow_Grade+"\r\n购买";

        updatemycknum();
    }
    private void updatemycknum()
    {
        Thecurrentholdshow.text="仓库剩余"+Singleton<UIMywarehouse>._instance.TryIdNum(mbowinfo.m_id)+"支";
    }

    public void On_Btn_Buy()
    {
        if(mbowinfo!=null)
          buymes.SetActive(true);
    }

    public void On_ValueChanged()
    {
        string s=string.Empty;
        // Keeps only the digit characters, so "a1-2" becomes "12".
        foreach (var ss in minputfield.text.ToCharArray())
        {
            if(ss>='0'&&ss<='9')
            {
                s+=ss.ToString();
            }
        }
        minputfield.text=s;
        // Empty or zero input is forced to 1, so buynum is at least 1.
        if(minputfield.text==string.Empty||int.Parse(minputfield.text)<1)
        {
            minputfield.text="1";
        }
        buynum=int.Parse(minputfield.text);

        int cost=buynum*mbowinfo.bow_Grade;
        // Over budget, the quantity is clamped to what the gold covers but never below 1. With 250
        // gold and price 100 it becomes 2 (cost 200). With 50 gold it stays 1 at cost 100.
        if(cost>Singleton<UIGradeCol>._instance.GetGoldNum())
        {
            int affordable=Mathf.Max(Singleton<UIGradeCol>._instance.GetGoldNum()/mbowinfo.bow_Grade,1);
            minputfield.text=affordable.ToString();
            buynum=int.Parse(minputfield.text);
            cost=buynum*mbowinfo.bow_Grade;
        }
        gradeshow.text="花费"+cost+"金币";
    }

    public void On_Buy_BtnClick()
    {
        buynum=int.Parse(minputfield.text);
        
        int cost=buynum*mbowinfo.bow_Grade;

        // The purchase only goes ahead when GainGold(cost) returns true. On false the box stays
        // open and nothing is added.
        if(Singleton<UIGradeCol>._instance.GainGold(cost))
        {
            Singleton<UIMywarehouse>._instance.AddItemNum(mbowinfo.m_id,buynum);
            Singleton<UIMywarehouse>._instance.TakeId(12,1);
            updatemycknum();
            mbowinfo=null;
            buymes.SetActive(false);
        }
    }
}

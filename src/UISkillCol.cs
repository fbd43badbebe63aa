/*
 * Skill shop panel. TranState slides it in and out like the other menus. SetBuySkillShow shows the
 * chosen skill's name, price and description. OnValueChanged keeps the quantity field a whole
 * number of at least 1, lowered to what the gold covers. BuyBtnClick charges quantity times grade
 * through UIGradeCol, adds the skills to UIMywarehouse and clears the selection, so
 * BuyBtnClickShow does nothing until another skill is chosen.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class UISkillCol : Singleton<UISkillCol> {
    bool isrun = false;
    bool isshow = false;
    public GameObject ArsenalUIshow;
    private SkillStruct skillinfo;
    public Text mexmtext;
    public Text mname;
    public Text mgrde;
    public GameObject buyWindows;
    public InputField minputfield;
    public Text maxgrod;
    private int buynum = 0;
    public Text Thecurrentholdshow;
    public void TranState() {
        if (isrun == false) {
            isrun = true;
            if (isshow == false) {
                ArsenalUIshow.SetActive(true);
                ArsenalUIshow.transform.DOMove(Singleton<MeunBar>._instance.downpoint.position, 0.3f).OnComplete(() => {
                    isshow = true;
                    isrun = false;
                });
            } else {
                ArsenalUIshow.transform.DOMove(Singleton<MeunBar>._instance.uppoint.position, 0.3f).OnComplete(() => {
                    isshow = false;
                    isrun = false;
                    ArsenalUIshow.SetActive(false);
                });
            }
        }
    }
    /// <summary>
    /// 设置技能显示
    /// </summary>
    /// <param name="_id"></param>
    public void SetBuySkillShow(int _id) {
        // _id must name a known skill, since its fields are read without a check.
        skillinfo = SkillData._instance.GetSkillInfo(_id);
        string introducestr = string.Empty;
        foreach (string item in skillinfo.introduce)
        {
            // Joins the description lines with spaces, leaving a trailing space.
            introducestr += item + " ";
        }

        mexmtext.text = introducestr;
        mname.text = skillinfo.name;
        mgrde.text = skillinfo.grade.ToString();
        ThecurrentholdNum();
    }
    public void OnValueChanged() {
        string digits = string.Empty;
        // Keeps only the digits, then forces the value to at least 1.
        foreach (var item in minputfield.text.ToCharArray()) {
            if (item >= '0' && item <= '9') {
                digits += item.ToString();
            }
        }
        minputfield.text = digits;
        if (minputfield.text == string.Empty || int.Parse(minputfield.text) < 1) {
            minputfield.text = "1";
        }
        buynum = int.Parse(minputfield.text);
        int cost = buynum * skillinfo.grade;
        // If the total is too high, the quantity drops to what the gold covers but never below 1:
        // with 250 gold and grade 100, typing 5 becomes 2 (cost 200); with 50 gold it stays at 1
        // (cost 100).
        if (UIGradeCol._instance.GetGoldNum() < cost) {
            buynum = Mathf.Max(UIGradeCol._instance.GetGoldNum() / skillinfo.grade, 1);
            minputfield.text = buynum.ToString();
        }
        buynum = int.Parse(minputfield.text);
        cost = buynum * skillinfo.grade;
        maxgrod.text = "需要" + cost.ToString() + "金币";
    }
    ///<summary>
    /// 当前持有
    /// </summary>
    private void ThecurrentholdNum() {
        Thecurrentholdshow.text = "当前持有X" + UIMywarehouse._instance.TryIdNum(skillinfo.id);
    }
    /// <summary>
    /// 购买按钮点击
    /// </summary>
    public void BuyBtnClickShow() {
        if (skillinfo != null) {
            buyWindows.SetActive(true);
        }
    }

    /// <summary>
    /// 按钮购买
    /// </summary>
    public void BuyBtnClick() {
        // buynum is the value OnValueChanged last set.
        if (buynum > 0) {
            int cost = buynum * skillinfo.grade;
            // Items are added only when GainGold returns true.
            if (UIGradeCol._instance.GainGold(cost)) {
                UIMywarehouse._instance.AddItemNum(skillinfo.id, buynum);

                // Runs before skillinfo is cleared, because it reads skillinfo.id.
                ThecurrentholdNum();
                skillinfo = null;

                buyWindows.SetActive(false);
            }
        }
    }
}

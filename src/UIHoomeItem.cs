/*
 * One repairable homeland building. On Start it reads its durability from the warehouse entry
 * keyed by HomeID, capped at Maxdurability, and shows it as a bar and 'current/max' text. The two
 * buttons spend gold through UIGradeCol at pointrepairGrade per point, play a sound, raise
 * durability and write it back to the in-memory warehouse entry.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 家园内设施控制
/// </summary>
public class UIHoomeItem : MonoBehaviour
{
    public int HomeID;
    /// <summary>
    /// 最大耐久
    /// </summary>
    public int Maxdurability;
    /// <summary>
    /// 当前耐久
    /// </summary>
    public int atpresentdurability;
    /// <summary>
    /// 修理单价
    /// </summary>
    public int pointrepairGrade;
    /// <summary>
    /// 耐久条
    /// </summary>
    public Image stripshow;
    /// <summary>
    /// 点数
    /// </summary>
    public Text numshow;
    void Start()
    {
        Init();
    }
    private void Init()
    {
        atpresentdurability = UIMywarehouse._instance.TryIdNum(HomeID);
        // Caps a stored value above the maximum, so the bar never exceeds full.
        atpresentdurability = atpresentdurability > Maxdurability ? Maxdurability : atpresentdurability;
        updatestrip();
    }
    private void updatestrip()
    {
        // Equals current / max: 45 of 90 gives 45 / 0.9 * 0.01 = 0.5; the 100f keeps the division
        // in floating point.
        stripshow.fillAmount = atpresentdurability / (Maxdurability / 100f) * 0.01f;
        numshow.text = atpresentdurability + "/" + Maxdurability;
    }
    /// <summary>
    /// 修10
    /// </summary>
    public void Btn10Click()
    {
        // The durability check runs first, so a full building is never charged. The price is
        // always 10 points: with 95 of 100 and price 3 it costs 30, and AddPoint then caps at 100.
        if (atpresentdurability < Maxdurability && UIGradeCol._instance.GainGold(10 * pointrepairGrade))
        {
            // HomeID picks the sound; ids 11 and 12 share one and other ids play none.
            if (HomeID == 10)
            {
                MussicCol._instance.Playchengbaoxiuli(Camera.main.transform.position);
            }
            else if (HomeID == 11)
            {
                MussicCol._instance.Playjiaosui(Camera.main.transform.position);
            }
            else if(HomeID == 12)
            {
                 MussicCol._instance.Playjiaosui(Camera.main.transform.position);
            }
            AddPoint(10);
            // Only the warehouse dictionary changes here; writing to PlayerPrefs happens in
            // SaveFllMessage.
            UIMywarehouse._instance.SetSaveMessage(HomeID, atpresentdurability);
            updatestrip();
        }
    }
    /// <summary>
    /// 完全修理
    /// </summary>
    public void BtnCompleteClick()
    {
        if (atpresentdurability < Maxdurability)
        {
            // Costs exactly the missing points: 60 of 100 at price 3 costs 120.
            int lack = Maxdurability - atpresentdurability;
            if (UIGradeCol._instance.GainGold(lack * pointrepairGrade))
            {
                MussicCol._instance.Playwanquanxiufu(Camera.main.transform.position);
                AddPoint(lack);
                UIMywarehouse._instance.SetSaveMessage(HomeID, atpresentdurability);
                updatestrip();
            }
        }
    }

    private void AddPoint(int _value)
    {
        // Keeps durability at or below Maxdurability.
        if ((_value + atpresentdurability) > Maxdurability)
        {
            atpresentdurability = Maxdurability;
        }
        else
        {
            atpresentdurability += _value;
        }
    }
}

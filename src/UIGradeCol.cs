/*
 * Holds the gold count loaded at Start from warehouse item 0, shows it in a text field and lets
 * callers spend it.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 等级类
/// </summary>
public class UIGradeCol : Singleton<UIGradeCol>
{
    int grade;
    public Text gradeshow;
    /// <summary>
    /// Succeeds only when enough gold is held. It then writes the new total to item 0 and refreshes
    /// the text. Otherwise it returns false with nothing changed.
    /// </summary>
    public bool GainGold(int _grade)
    {
        if (grade >= _grade)
        {
            grade -= _grade;
            UIMywarehouse._instance.SetSaveMessage(0, grade);
            updategrade();
            return true;
        }
        return false;
    }
    public int GetGoldNum()
    {
        return grade;
    }
    private void updategrade()
    {
        gradeshow.text = grade.ToString();
    }
    void Start()
    {
        SetGrade(UIMywarehouse._instance.TryIdNum(0));
        updategrade();
    }
    /// <summary>
    /// 初始化金币数量
    /// </summary>
    /// <param name="_grade"></param>
    public void SetGrade(int _grade)
    {
        // Does not refresh the text; Start calls updategrade itself.
        grade = _grade;
    }
}

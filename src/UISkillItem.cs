/*
 * Shop entry for one skill id: Start shows its icon and name from SkillData, and a mouse press,
 * after ItemBase's own handling, shows that skill in UISkillCol.
 */
using UnityEngine;
using UnityEngine.UI;
public class UISkillItem : ItemBase {
    public int id;
    public Image micoshow;
    public Text mnameshow;

    public override void MouseDown() {
        base.MouseDown();
        OnBuyShow();
    }

    private void Init() {
        SkillStruct skillinfo = SkillData._instance.GetSkillInfo(id);
        if (skillinfo!=null) {
            // Icons come from Resources under BowSprite/; if none loads, the current sprite is
            // kept.
            Sprite sprite = Resources.Load<Sprite>("BowSprite/" + skillinfo.Thumbnail);
            if (sprite!=null) {
                micoshow.sprite = sprite;
            }
            mnameshow.text = skillinfo.name;
        }
    }
    private void Start() {
        Init();
    }
    /// <summary>
    /// 购买显示
    /// </summary>
    public void OnBuyShow() {
        UISkillCol._instance.SetBuySkillShow(id);
    }
}

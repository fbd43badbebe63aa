/*
 * Skill bar button. Start shows the stored uses for keyName and loads the skill icon. A click,
 * when not cooling down and uses remain, spends one stored use and fires the skill through
 * SkillCol. It then runs a radial cooldown overlay lasting the skill's continue time.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 技能栏上的技能类
/// </summary>
public class SkillItem : MonoBehaviour
{
    public int id;
    public Text synumshow;
    public Image mimagecd;
    private bool iscdrun;
    private float timer;
    private float cxtime;
    /// <summary>
    /// 技能的名称
    /// </summary>
    public string keyName;
    public void On_BtnClick()
    {
        // The cooldown flag blocks repeat clicks; uses are read from PlayerPrefs each time, so a
        // missing key counts as 0.
        if (!iscdrun && PlayerPrefs.GetInt(keyName) > 0)
        {
            PlayerPrefs.SetInt(keyName, PlayerPrefs.GetInt(keyName) - 1);
            synumshow.text = PlayerPrefs.GetInt(keyName).ToString();
            SkillCol._instance.CallSkill(id);
            cxtime = SkillData._instance.GetSkillInfo(id).continuetime;
            iscdrun = true;
            // The overlay copies the button's current sprite, which Start may have replaced with
            // the skill icon.
            mimagecd.sprite = GetComponent<Image>().sprite;
            mimagecd.gameObject.SetActive(true);
        }
    }
    void Update()
    {
        if (iscdrun)
        {
            timer += Time.deltaTime;
            // The overlay shrinks from full to empty: with 8 seconds and 2 elapsed it is 0.75.
            mimagecd.fillAmount = (cxtime - timer) / cxtime;
            if (timer >= cxtime)
            {
                iscdrun = false;
                timer = 0;
                mimagecd.gameObject.SetActive(false);
            }
        }
    }
    void Start()
    {
        synumshow.text = PlayerPrefs.GetInt(keyName).ToString();
        SkillStruct skillinfo = SkillData._instance.GetSkillInfo(id);
        if (skillinfo != null)
        {
            Sprite sprite = Resources.Load<Sprite>("SkillIco/" + skillinfo.Thumbnail);
            if (sprite != null)
            {
                GetComponent<Image>().sprite = sprite;
            }
        }
    }
}

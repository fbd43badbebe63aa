/*
 * Volley skill. After SetData, Update spawns one arrow per interval at a random launch point, with
 * a random arrow style and the computed damage. The effect destroys itself once the summed
 * interval time reaches the duration.
 */
using UnityEngine;
/// <summary>
/// 千弓齐射
/// </summary>
public class SkillThousandarrowsshot : MonoBehaviour
{
    private float timer;
    private float addtimer;
    private float timeofduration;
    private float shootfrequency;
    private float attack;
    /// <summary>
    /// 箭的造型集合
    /// </summary>
    public int[] bowlists;
    /// <summary>
    /// 出发点集合
    /// </summary>
    public Transform[] shoottrans;
    /// <summary>
    /// 箭模型
    /// </summary>
    public GameObject bowPafbe;
    private bool isOpen;
    void Update()
    {
        if (isOpen)
        {
            timer += Time.deltaTime;
            if (timer >= shootfrequency)
            {
                GameObject arrow = Instantiate(bowPafbe);
                // Integer Random.Range excludes the upper bound, so every picked index is valid
                // while both arrays are non-empty.
                arrow.GetComponent<BowMov>().SetData(attack, bowlists[Random.Range(0, bowlists.Length)]);
                Transform shoottran = shoottrans[Random.Range(0, shoottrans.Length)];
                arrow.transform.position = shoottran.position;
                arrow.transform.eulerAngles = shoottran.eulerAngles;
                // Accumulates the full elapsed time, slightly over the interval on most ticks,
                // toward the duration.
                addtimer += timer;
                timer = 0;
                if (addtimer >= timeofduration)
                {
                    Destroy(gameObject);
                }
            }
        }
    }
    /// <summary>
    /// 初始化技能数据
    /// </summary>
    /// <param name="_skillid"></param>
    public void SetData(int _skillid)
    {
        SkillStruct skillinfo = null;
        skillinfo = SkillData._instance.GetSkillInfo(_skillid);
        attack = skillinfo.hrunt;
        // Damage falls by the shortfall of item 11 below 2000. With 1200 held, school becomes 800
        // and 800 / 20 is 40, so attack drops by 40 percent, e.g. 100 to 60. A count above 2000
        // makes the shortfall negative and raises damage.
        int school = UIMywarehouse._instance.TryIdNum(11);
        school = 2000 - school;
        attack -= (school / 20) * attack / 100;
        if (skillinfo != null)
        {
            timeofduration = skillinfo.continuetime;
            shootfrequency = skillinfo.frequency;
            isOpen = true;
        }
    }
}

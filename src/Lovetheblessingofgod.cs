/*
 * Heal-over-time skill effect. SetData reads duration, tick interval and heal amount from
 * SkillData. Update then heals the tagged Player once per interval until the summed time reaches
 * the duration, after which the object destroys itself.
 */
using UnityEngine;
/// <summary>
/// 上帝的爱意回血
/// </summary>
public class Lovetheblessingofgod : MonoBehaviour
{
    private float timer;
    private float addtimer;
    private float timeofduration;
    private float shootfrequency;
    private int hp;
    private playerStates playerstates;
    /// <summary>
    /// Stays false until SetData finds the skill, so nothing happens before then.
    /// </summary>
    public bool isopen = false;
    public void SetData(int _id)
    {
        playerstates = GameObject.FindGameObjectWithTag("Player").GetComponent<playerStates>();
        SkillStruct skillinfo = null;
        skillinfo = SkillData._instance.GetSkillInfo(_id);
        if (skillinfo != null)
        {
            timeofduration = skillinfo.continuetime;
            shootfrequency = skillinfo.frequency;
            hp = skillinfo.hrunt;
            isopen = true;
        }

    }
    void Update()
    {
        if (isopen)
        {
            timer += Time.deltaTime;
            if (timer >= shootfrequency)
            {
                // The heal comes before the duration check: interval 1 and duration 3 give heals
                // at about 1, 2 and 3 seconds, three in all.
                addtimer += timer;
                timer = 0;
                playerstates.AddHP(hp);
                if (addtimer >= timeofduration)
                {
                    Destroy(gameObject);
                }
            }
        }
    }
}

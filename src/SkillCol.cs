/*
 * Spends one of a skill item through UIMywarehouse, then spawns the skill's prefab from Resources.
 * It hands the prefab the skill id through whichever of three skill components it carries, and
 * parents it to the Player with zero local rotation.
 */
using UnityEngine;
/// <summary>
/// 技能动画管理
/// </summary>
public class SkillCol : Singleton<SkillCol>
{
    private Transform player;
    void Start()
    {
        // The Player is looked up once in Start, so CallSkill depends on Start having run.
        player = GameObject.FindGameObjectWithTag("Player").transform;
    }
    /// <summary>
    /// 使用技能
    /// </summary>
    /// <param name="_id"></param>
    public void CallSkill(int _id)
    {
        if (UIMywarehouse._instance.TakeId(_id, 1))
        {
            SkillStruct skillinfo = null;
            skillinfo = SkillData._instance.GetSkillInfo(_id);
            if (skillinfo != null)
            {
                // The prefab name comes from the skill data; if no prefab loads, nothing is
                // spawned.
                GameObject resourse = Resources.Load<GameObject>("SkillPabe/" + skillinfo.skipafbe);
                if (resourse != null)
                {
                    GameObject go = Instantiate(resourse);
                    // Only the first matching component gets SetData; a prefab with none of them
                    // is still spawned and parented.
                    if (go.GetComponent<SkillThousandarrowsshot>() != null)
                    {
                        go.GetComponent<SkillThousandarrowsshot>().SetData(_id);
                    }
                    else if (go.GetComponent<Lovetheblessingofgod>() != null)
                    {
                        go.GetComponent<Lovetheblessingofgod>().SetData(_id);
                    }
                    else if (go.GetComponent<PoseidonSpr>() != null)
                    {
                        go.GetComponent<PoseidonSpr>().SetData(_id);
                    }
                    go.transform.SetParent(player);
                    // Zeroing local angles after parenting makes the effect face the same way as
                    // the player.
                    go.transform.localEulerAngles = Vector3.zero;
                }
            }
        }
    }
}

/*
 * Loads skill definitions from a comma-separated text asset into a dictionary keyed by skill id,
 * and serves lookups by id. Awake registers the singleton, keeps the object across scene loads and
 * parses the asset.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 技能结构体
/// </summary>
public class SkillStruct {
    public int id;                  //技能id
    public string name;               //名字
    public int hrunt;                 //伤害范围
    public int grade;                 //购买价格
    public string skipafbe;            //前缀名
    public List<string> introduce = new List<string>();     //技能介绍
    public string Thumbnail;             //icon
    public float continuetime;          //持续时间
    public float frequency;        //频率
}

/// <summary>
/// 技能数据
/// </summary>
public class SkillData : Singleton<SkillData> {

    public TextAsset mtextasset;

    public Dictionary<int, SkillStruct> skilllist;

    /// <summary>
    /// Each non-empty line needs at least nine fields in this order: id, name, hrunt, grade,
    /// skipafbe, introduce, Thumbnail, continuetime, frequency. Fewer fields throw
    /// IndexOutOfRangeException, and non-numeric numbers throw FormatException.
    /// </summary>
    void Init() {
        // The null check makes the parse happen only once.
        if(skilllist == null) {
            skilllist = new Dictionary<int, SkillStruct>();
            string[] lines = mtextasset.text.Split('\n');
            foreach (string line in lines) {
                if (line != string.Empty) {
                    string[] fields = line.Split(',');
                    SkillStruct Skill = new SkillStruct();
                    Skill.id = int.Parse(fields[0]);
                    Skill.name = fields[1];
                    Skill.hrunt = int.Parse(fields[2]);
                    Skill.grade = int.Parse(fields[3]);
                    Skill.skipafbe = fields[4];
                    // Introduction lines are separated by '*', e.g. "a*b" gives two entries.
                    string[] introduce = fields[5].Split('*');
                    foreach(string str in introduce) {
                        Skill.introduce.Add(str);
                    }
                    Skill.Thumbnail = fields[6];
                    Skill.continuetime = float.Parse(fields[7]);
                    Skill.frequency = float.Parse(fields[8]);
                    // Dictionary.Add throws on a repeated id.
                    skilllist.Add(Skill.id, Skill);
                }
            }
        }
    }

    /// <summary>
    /// Hides the base Awake, so it calls base.Awake itself to register the instance before parsing.
    /// </summary>
    new void Awake() {
        base.Awake();
        DontDestroyOnLoad(gameObject);
        Init();
    }
    /// <summary>
    /// 根据ID讲技能信息导出
    /// </summary>
    /// <param name="_id"></param> 技能id>
    /// <returns></returns> 技能基础能
    public SkillStruct GetSkillInfo(int _id) {
        // Returns null for an id that isn't in the table.
        SkillStruct skill = null;
        skilllist.TryGetValue(_id, out skill);
        return skill;
    }
}

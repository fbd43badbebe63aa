/*
 * Loads the arrow stats table from a text asset into a dictionary keyed by id during Awake. In
 * Start it raises every arrow's grade by an amount derived from a warehouse count. Other scripts
 * read entries through GetBowInfo via the static _instance, so lookups only work after this
 * component's Awake has run.
 */
using System.Collections.Generic;
using UnityEngine;

public class BowDataCol : MonoBehaviour {

    public static BowDataCol _instance;
    public TextAsset m_Asstext;
    Dictionary<int, Bow_player> m_dicLists = new Dictionary<int, Bow_player>();
    private void Awake()
    {
        _instance = this;
        InitBowData();
    }
    //初始化箭的信息
    void InitBowData()
    {
        // Blank lines are skipped; every other line must hold at least 21
        // comma-separated fields in the order read below.
        string[] lines = m_Asstext.text.Split('\n');
        foreach (string line in lines)
        {
            if (line == string.Empty) continue;
            Bow_player data = new Bow_player();
            string[] dataOne = line.Split(',');
            data.m_id = int.Parse(dataOne[0]);
            // Type names must match these spellings exactly; any other text leaves m_BowType at
            // its default value.
            switch (dataOne[1])
            {
                case "Armor":
                    data.m_BowType = BowType.bow_Armor;
                    break;
                case "Stinger":
                    data.m_BowType = BowType.bow_Stinger;
                    break;
                case "Keroene":
                    data.m_BowType = BowType.bow_Kerosene;
                    break;
                case "Wide":
                    data.m_BowType = BowType.bow_Wide;
                    break;
                case "lightning":
                    data.m_BowType = BowType.bow_lightning;
                    break;
                case "Ice":
                    data.m_BowType = BowType.bow_Ice;
                    break;
            }
            data.StarefecctName = dataOne[2];
            data.EndefecctName = dataOne[3];
            data.bow_Grade = int.Parse(dataOne[4]);
            data.bow_TakeeffectTime = float.Parse(dataOne[5]);
            data.bow_ContinuedTime = float.Parse(dataOne[6]);
            data.bow_Hurt = float.Parse(dataOne[7]);
            data.bow_Speed = float.Parse(dataOne[8]);
            data.bow_Name = dataOne[9];
            data.bow_SprName = dataOne[10];
            // Multi-part texts are stored in one field with '*' between the parts, so "a*b"
            // becomes two list entries.
            string[] introduce = dataOne[11].Split('*');
            foreach(string s in introduce)
            {
                data.introducelist.Add(s);
            }
            string[] additional = dataOne[12].Split('*');
            foreach (string s in additional)
            {
                data.additionalremark.Add(s);
            }
            data.bow_readtime = float.Parse(dataOne[13]);
            data.bow_aimat = float.Parse(dataOne[14]);
            data.bow_ShootData = float.Parse(dataOne[15]);
            data.hruntEffects = dataOne[16];
            data.Endurance = float.Parse(dataOne[17]);
            data.bow_maxHurt = float.Parse(dataOne[18]);

            data.audioname = dataOne[19];
            data.audionamegx = dataOne[20];

            // Add throws on a repeated id, so ids must be unique within the table.
            m_dicLists.Add(data.m_id, data);
        }
    }
    private void Start()
    {
         foreach(KeyValuePair<int, Bow_player> pair in m_dicLists)
        {
            int id = Singleton<UIMywarehouse>._instance.TryIdNum(10);
            id = 2000 - id;
            // This is integer maths: with TryIdNum returning 1000 and bow_Grade 5, id is 1000,
            // 1000/20 = 50, 50*5 = 250 and 250/100 = 2, so the grade becomes 7.
            pair.Value.SetGrade(pair.Value.bow_Grade+ id / 20* pair.Value.bow_Grade/100);
        }
    }
    /// <summary>
    /// Returns null when the id is not in the table.
    /// </summary>
    public Bow_player GetBowInfo(int _id)
    {
        Bow_player get = null;
        m_dicLists.TryGetValue(_id, out get);
        return get;
    }
}

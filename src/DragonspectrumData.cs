/*
 * Holds the dragon stats table. Awake parses a text asset into DragonspectrumClass entries keyed
 * by id, and TryGetInfoId returns one entry, or null when the id is unknown.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One dragon's row; explain holds its description split into parts.
/// </summary>
public class DragonspectrumClass
{
    public int id;
    public string name;
    public float attack;
    public float speed;
    public float hp;
    public float jsgrade;
    public string ico;
    public List<string> explain = new List<string>();
}

public class DragonspectrumData : Singleton<DragonspectrumData> {

    public TextAsset mtextasset;
    Dictionary<int, DragonspectrumClass> dragondic = new Dictionary<int, DragonspectrumClass>();
   
    private new void Awake()
    {
        // The base Awake runs first and the table is filled next, so the table is ready before
        // other scripts' Start.
        base.Awake();
        Init();
    }

    #region 初始化
    void Init()
    {
        string[] lines = mtextasset.text.Split('\n');
        foreach (string line in lines)
        {
            if(line != string.Empty)
            {
                // Each non-empty line needs eight comma-separated fields: id, name, attack, speed,
                // hp, jsgrade, ico and the '*'-separated explain parts.
                string[] dataOne = line.Split(',');
                DragonspectrumClass temp = new DragonspectrumClass();
                temp.id = int.Parse(dataOne[0]);
                temp.name = dataOne[1];
                temp.attack = float.Parse(dataOne[2]);
                temp.speed = float.Parse(dataOne[3]);
                temp.hp = float.Parse(dataOne[4]);
                temp.jsgrade = float.Parse(dataOne[5]);
                temp.ico = dataOne[6];
                string[] explains = dataOne[7].Split('*');
                 foreach(string e in explains)
                {
                    temp.explain.Add(e);
                }
                // A repeated id makes Add throw.
                dragondic.Add(temp.id, temp);
            }
        }
    }




    #endregion

    //获取龙的属性
    public DragonspectrumClass TryGetInfoId(int _id)
    {
        DragonspectrumClass temp = null;
        dragondic.TryGetValue(_id, out temp);
        return temp;
    }
	
}

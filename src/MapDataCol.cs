/*
 * Loads level definitions from a comma-separated text asset into a dictionary keyed by map id, and
 * edits per-level unlock flags stored in PlayerPrefs. Init runs from Start, so GetMapInfo must not
 * be called before Start has run. Each non-empty line holds seven fields in fixed order: id, name,
 * story segments joined by '*', hatch name, next id, special flag and end time. Lookups of an
 * unknown id return null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 地图信息
/// </summary>
public class MapStruct
{
    /// <summary>
    /// 地图id
    /// </summary>
    public int mapid;
    /// <summary>
    /// 地图名称
    /// </summary>
    public string mapname;
    /// <summary>
    /// 孵化怪兽名称
    /// </summary>
    public string hatchname;
    /// <summary>
    /// 下一关id
    /// </summary>
    public int pnextmapid;
    /// <summary>
    /// 是否是特殊关卡
    /// </summary>
    public bool isspecial;
    /// <summary>
    /// 开关时间
    /// </summary>
    public float endtime;
    /// <summary>
    /// 关卡剧情
    /// </summary>
    public List<string> mapstory = new List<string>();
}
public class MapDataCol : Singleton<MapDataCol>
{
    /// <summary>
    /// 地图数据文件表
    /// </summary>
    public TextAsset mText;

    /// <summary>
    /// 地图数据集合
    /// </summary>
    public Dictionary<int, MapStruct> mMapstruclist;
    void Start()
    {
        DontDestroyOnLoad(gameObject);
        Init();
    }
    /// <summary>
    /// 初始化地图
    /// </summary>
    private void Init()
    {
        mMapstruclist = new Dictionary<int, MapStruct>();
        string[] mapList = mText.text.Split('\n');
        foreach(string liststr in mapList)
        {
            // Skips blank lines, such as the one after a final newline.
            if (liststr == string.Empty) continue;
            string[] fields = liststr.Split(',');
            MapStruct mapstrr = new MapStruct();
            mapstrr.mapid = int.Parse(fields[0]);
            mapstrr.mapname = fields[1];
            // Story segments keep their order, so the list index follows the text.
            string[] savestory = fields[2].Split('*');
            foreach(string story in savestory)
            {
                mapstrr.mapstory.Add(story);
            }
            mapstrr.hatchname = fields[3];
            mapstrr.pnextmapid = int.Parse(fields[4]);
            // Any non-zero value marks the level special.
            mapstrr.isspecial = (int.Parse(fields[5]) == 0) ? false : true;
            mapstrr.endtime = float.Parse(fields[6]);
            // A repeated map id makes Dictionary.Add throw.
            mMapstruclist.Add(mapstrr.mapid, mapstrr);
        }
    }
    /// <summary>
    /// 获取地图信息
    /// </summary>
    /// <param name="_id"></param>
    /// <returns></returns>
    public MapStruct GetMapInfo(int _id)
    {
        MapStruct info = null;
        mMapstruclist.TryGetValue(_id, out info);
        return info;
    }
    /// <summary>
    /// 保存关卡的id 是否解锁
    /// </summary>
    /// <param name="_id"></param>
    /// <param name="isunlock"></param>
    public void SetSaveMapid(int _id, bool isunlock)
    {
        // The 'levlev' value is a comma list of id*flag pairs, e.g. '101*1,102*0,'. Only an
        // existing pair is changed. An id not in the list is not added, and nothing is written
        // when the key is absent.
        if (PlayerPrefs.HasKey("levlev"))
        {
            string[] item = PlayerPrefs.GetString("levlev").Split(',');
            string strr = string.Empty;
            for (int i = 0; i < item.Length; i++)
            {
                if (item[i] != string.Empty)
                {
                    string[] items = item[i].Split('*');
                    if (int.Parse(items[0]) == _id)
                    {
                        items[1] = isunlock ? "1" : "0";
                        item[i] = items[0] + "*" + items[1];
                    }
                    // The rebuilt string drops empty entries and ends each pair with a comma,
                    // keeping the stored format.
                    strr += (item[i] + ",");
                }
            }
            PlayerPrefs.SetString("levlev", strr);
        }
    }

}

/*
 * Builds the level-select list and the panel that slides it in and out. LelevUI reads a
 * PlayerPrefs string "levlev" of "id*flag," entries, first writing it from mapidlist with every
 * flag 0 when the key is missing. It then creates one lelevItem per entry under mapgrad. Each item
 * shows its map name, or "未开放" when closed, shows the map story in a bubble on hover, and on click
 * saves, then stores currentmapid and loads the main scene if the map is open.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class lelevItem : ItemBase
{
    public MapStruct mapinfo;

    public int mapid;
    /// <summary>
    /// 是否开启
    /// </summary>
    public bool Whetheropen;

    public Text mtext;
    public override void MouseEnter(GameObject _go)
    {
        base.MouseEnter(_go);
        // The tooltip text is the map name, a label, then each story line followed by CRLF.
        Bubblebox._instance.SetBubblebox(ToString(this.mapinfo));
    }

    public override void MouseExit(GameObject _go)
    {
        base.MouseExit(_go);
        Bubblebox._instance.HeadBubblebox();
    }

    public override void MouseDown()
    {
        // Saving happens before the open check, so clicking a closed map still saves.
        UIMywarehouse._instance.SaveFllMessage();
        if (Whetheropen)
        {
            PlayerPrefs.SetInt("currentmapid", this.mapid);
            LoadScenes._instance.LoadMainScenes();
        }

    }

    string ToString(MapStruct _m)
    {
        string tostr = _m.mapname;
        tostr += "\r\n小镇背景：";
        for (int i = 0; i < _m.mapstory.Count; i++)
        {
            tostr += _m.mapstory[i] + "\r\n";
        }
        return tostr;
    }

    /// <summary>
    /// 初始化Id
    /// </summary>
    /// <param name="_mapid"></param>
    /// <param name="_Whetheropen"></param>
    public void SetId(int _mapid, bool _Whetheropen)
    {
        this.mapid = _mapid;
        // Map data comes from MapDataCol by id; a closed item still fetches it but displays "未开放".
        this.mapinfo = MapDataCol._instance.GetMapInfo(_mapid);
        this.Whetheropen = _Whetheropen;
        if (!Whetheropen)
        {
            mtext.text = "未开放";
        }
        else
        {
            mtext.text = mapinfo.mapname;
        }
    }
}

/// <summary>
/// 传送UIS
/// </summary>
public class LelevUI : Singleton<LelevUI>
{
    /// <summary>
    /// 传送面板
    /// </summary>
    public GameObject levlevUIshow;
    /// <summary>
    /// 是否显示
    /// </summary>
    private bool isshow;

    /// <summary>
    /// True while a slide tween is running; TransState ignores calls until the tween's OnComplete
    /// clears it.
    /// </summary>
    private bool isrun;
    /// <summary>
    /// 副本地图ID
    /// </summary>
    public int[] mapidlist;
    /// <summary>
    /// 地图状态存储链表
    /// </summary>
    public Dictionary<int, bool> mlistlelevitem;
    /// <summary>
    /// 地图物品生存点
    /// </summary>
    public Transform mapgrad;
    /// <summary>
    /// 地图物品预制
    /// </summary>
    public GameObject pafbelevItem;

    public void TransState()
    {
        if (!isrun)
        {
            isrun = true;
            if (!isshow)
            {
                levlevUIshow.SetActive(true);
                levlevUIshow.transform.DOMove(MeunBar._instance.downpoint.position, 0.3f).OnComplete
                (
                    () =>
                    {
                        isshow = true;
                        isrun = false;
                    }
                );
            }
            else
            {
                // The panel is deactivated only after the upward slide finishes, so it stays
                // visible during the 0.3-second move.
                levlevUIshow.transform.DOMove(MeunBar._instance.uppoint.position, 0.3f).OnComplete
                (
                    () =>
                    {
                        isshow = false;
                        isrun = false;
                        levlevUIshow.SetActive(false);
                    }
                );
            }

        }
    }
    private void Start()
    {
        MapItemInit();
    }

    /// <summary>
    /// 地图Item初始化
    /// </summary>
    void MapItemInit()
    {
        if (!PlayerPrefs.HasKey("levlev"))//地图初始化参数留存
        {
            var sb = new System.Text.StringBuilder();
            foreach (int item in mapidlist)
            {
                // For mapidlist {100, 101}, this writes "100*0,101*0,"; afterwards
                // MapDataCol.SetSaveMapid(100, true) is called.
                sb.Append(item + "*" + 0 + ",");
            }
            PlayerPrefs.SetString("levlev", sb.ToString());
            MapDataCol._instance.SetSaveMapid(100, true);
        }

        string[] maplists = PlayerPrefs.GetString("levlev").Split(',');

        mlistlelevitem = new Dictionary<int, bool>();

        foreach (string item in maplists)
        {
            // Splitting on commas leaves an empty last entry because of the trailing comma, and it
            // is skipped here.
            if (item != string.Empty)
            {
                string[] parts = item.Split('*');
                // A flag of 0 means closed and any other number means open; a malformed entry
                // makes int.Parse throw, and a repeated id makes Dictionary.Add throw.
                mlistlelevitem.Add(int.Parse(parts[0]), int.Parse(parts[1]) == 0 ? false : true);
            }
        }

        foreach (KeyValuePair<int, bool> item in mlistlelevitem)
        {
            lelevItem mitem = Instantiate(pafbelevItem, mapgrad).GetComponent<lelevItem>();
            mitem.SetId(item.Key, item.Value);
        }
    }
}

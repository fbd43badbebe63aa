/*
 * Persistent inventory mapping item ids to counts, shared by gold (id 0), building durability and
 * skill items. Init fills it from the 'BLP_ItemMessage' PlayerPrefs string or, when that key is
 * absent, from DefaultList, which it then saves. The setters and adders change only the
 * dictionary, and SaveFllMessage serialises it back as 'id*num,' pairs.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Text;
/// <summary>
/// Serializable so DefaultList entries can be filled in the Inspector.
/// </summary>
[System.Serializable]
public class itemstrcu
{
    public int id;
    public int num;
    /// <summary>
    /// 设置物品数量
    /// </summary>
    /// <param name="_id"></param>
    /// <param name="_num"></param>
    public void SetItemMessage(int _id, int _num)
    {
        id = _id;
        num = _num;
    }
}
/// <summary>
/// ui工具栏
/// </summary>
public class UIMywarehouse : Singleton<UIMywarehouse>
{
    /// <summary>
    /// 物品数量
    /// </summary>
    public Dictionary<int, itemstrcu> itemList;

    /// <summary>
    /// 初始化
    /// </summary>
    public itemstrcu[] DefaultList;

    void Awake()
    {
        // Runs the Singleton base Awake first, then keeps the object across scenes so all scenes
        // read the same dictionary.
        base.Awake();
        DontDestroyOnLoad(gameObject);
        Init();
    }
    void Init()
    {
        itemList = new Dictionary<int, itemstrcu>();
        if (PlayerPrefs.HasKey("BLP_ItemMessage"))
        {
            // Stored as e.g. '0*500,10*80,'; the trailing comma yields an empty last entry, which
            // is skipped.
            string[] entries = PlayerPrefs.GetString("BLP_ItemMessage").Split(',');
            foreach (string entry in entries)
            {
                if (entry != string.Empty)
                {
                    string[] item = entry.Split('*');
                    itemstrcu itst = new itemstrcu();
                    itst.id = int.Parse(item[0]);
                    itst.num = int.Parse(item[1]);
                    // A repeated id in the stored string makes Add throw.
                    itemList.Add(itst.id, itst);
                }
            }
        }
        else
        {
            foreach (itemstrcu item in DefaultList)
            {
                // The DefaultList objects themselves go into the dictionary, so later count
                // changes alter those same instances.
                itemList.Add(item.id, item);
            }
            SaveFllMessage();
        }
    }
    /// <summary>
    /// 存储当前的物品数量
    /// </summary>
    /// <param name="_id"></param>
    /// <param name="_num"></param>
    public void SetSaveMessage(int _id, int _num)
    {
        itemstrcu itstcu = null;
        itemList.TryGetValue(_id, out itstcu);
        // Creates the entry when missing, otherwise overwrites its count.
        if (itstcu == null)
        {
            itstcu = new itemstrcu();
            itstcu.SetItemMessage(_id, _num);
            itemList.Add(itstcu.id, itstcu);
        }
        else
        {
            itstcu.SetItemMessage(_id, _num);
        }
    }
    /// <summary>
    /// 增加物品数值
    /// </summary>
    /// <param name="_id"></param>
    /// <param name="_num"></param>
    public void AddItemNum(int _id, int _num)
    {
        itemstrcu itstcu = null;
        itemList.TryGetValue(_id, out itstcu);
        if (itstcu == null)
        {
            itstcu = new itemstrcu();
            itstcu.SetItemMessage(_id, _num);
            itemList.Add(itstcu.id, itstcu);
        }
        else
        {
            // Adds to the existing count; a negative _num lowers it with no floor.
            itstcu.SetItemMessage(_id, itstcu.num+_num);
        }
    }
    public void SaveFllMessage()
    {
        StringBuilder strr = new StringBuilder();
        foreach (KeyValuePair<int, itemstrcu> kv in itemList)
        {
            // Each pair ends with a comma, the format Init splits on.
            strr.AppendFormat(kv.Key + "*" + kv.Value.num + ",");
        }
        PlayerPrefs.SetString("BLP_ItemMessage", strr.ToString());
    }
    /// <summary>
    /// 尝试更具id获取数量
    /// </summary>
    /// <param name="_id"></param>
    /// <returns></returns>
    public int TryIdNum(int _id)
    {
        // A missing id reads as 0, so callers cannot tell an absent item from an empty one.
        itemstrcu itstcu = null;
        itemList.TryGetValue(_id, out itstcu);
        if (itstcu != null)
        {
            return itstcu.num;
        }
        return 0;
    }
    /// <summary>
    /// 是否有数值减少
    /// </summary>
    /// <param name="_id"></param>
    /// <param name="_num"></param>
    /// <returns></returns>
    public bool TakeId(int _id, int _num)
    {
        _num = 0;
        itemstrcu itstcu = null;
        itemList.TryGetValue(_id, out itstcu);
        // Returns false for an id not in the inventory.
        if (itstcu == null)
        {
            return false;
        }
        else if (itstcu.num < _num)
        {
            return false;
        }
        itstcu.SetItemMessage(itstcu.id, itstcu.num - _num);
        return true;
    }
}

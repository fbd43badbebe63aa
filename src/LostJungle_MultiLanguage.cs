/*
 * Loads a JSON translation table from Resources once, on the first GetInstance call, and answers
 * text lookups by key and language name. The JSON needs an "items" array whose entries carry a Key
 * plus one field per language. Those entries are copied into a list that every lookup searches
 * from the start.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class LostJungle_JsonData
{
    public LostJungle_Item[] items;
}

[System.Serializable]
public class LostJungle_Item
{
    public string Key;
    public string Chinese;
    public string English;
    public string Japanese;
    public string Korean;
    public string Russian;
    public string German;
    public string Italian;
    public string Spanish;
}

public class LostJungle_MultiLanguage 
{
    private static LostJungle_MultiLanguage _instance=null;
    private LostJungle_JsonData itemdata;

    /// <summary>
    /// Our List of Items
    /// </summary>
    private List<LostJungle_Item> database = new List<LostJungle_Item>();

    private LostJungle_MultiLanguage()
    {
        //加载文本文件
        TextAsset textAsset= Resources.Load("TheLostJungle/LostJungle_multiLanguageText") as TextAsset;
        // The text asset must exist at this Resources path, because its text is read without a
        // check.
        string jsonString = textAsset.text;
        // 把 json格式字符串转换为 对象
        itemdata = JsonUtility.FromJson<LostJungle_JsonData>(jsonString);
        if (itemdata == null)
        {
            Debug.Log("Json 初始化失败！");
        }
        else
            Debug.Log("Data loaded, dictionary contains: " + itemdata.items.Length + " entries");
        ConstructItemDatabase();
    }

    /// <summary>
    /// 返回单例
    /// </summary>
    /// <returns></returns>
    public static LostJungle_MultiLanguage GetInstance()
    {
        if (_instance == null)
        {
            _instance = new LostJungle_MultiLanguage();
        }
        return _instance;
    }
    /// <summary>
    /// 把解析好的 json 文件列表添加到数据库
    /// </summary>
    void ConstructItemDatabase()
    {
        for (int i = 0; i < itemdata.items.Length; i++)
        {
            database.Add(itemdata.items[i]);
        }
    }

    /// <summary>
    /// 返回所需要语种文字
    /// </summary>
    /// <param name="_title">输入的key</param>
    public string  GetTextByLanguage(string _title,string _language)
    {
        string result;
        // Only "Chinese" and "English" select their own field. Any other language name gets
        // English, including languages the table has columns for.
        switch (_language)
        {
            case "Chinese":
                result = FetchItemByTitle(_title).Chinese;
                break;
            case "English":
                result = FetchItemByTitle(_title).English;
                break;
            default:
                result = FetchItemByTitle(_title).English;
                break;
        }
        // An empty field for the chosen language falls back to English. For example, language
        // "Chinese" with an item whose Chinese field is empty returns that item's English field.
        if(result == string.Empty)
        {
            result = FetchItemByTitle(_title).English;
        }
        return result;
    }

    /// <summary>
    /// 遍历查询匹配的key
    /// </summary>
    /// <param name="_title"></param>
    /// <returns></returns>
    LostJungle_Item FetchItemByTitle(string _title)
    {
        // Returns the first item whose Key equals the title, or null when none matches.
        // GetTextByLanguage reads a field of the result directly, so every key passed to it must
        // be present in the table.
        for (int i = 0; i < database.Count; i++)
        {
            if (_title == database[i].Key)
            {
                return database[i];
            }
        }
        return null;
    }
}

/*
 * Lazily created singleton that loads one translation text asset from Resources/LanguageConfig and
 * keeps its entries for GetText. The first entry is a pair count, and the rest alternate key and
 * value after splitting on '=' and newlines. ReadTxt must run before GetText, and each call
 * replaces the previous table.
 */
using UnityEngine;

public class ReadLanguage 
{
    private static ReadLanguage instance;
    /// <summary>
    /// 文本的内容
    /// </summary>
    private TextAsset infoTxt;

    /// <summary>
    /// txt拆分后的内容
    /// </summary>
    string[] language;
    /// <summary>
    /// 需要修改的字符串
    /// </summary>
    string[] text;
    /// <summary>
    /// 需要修改数字
    /// </summary>
    int tI;
    /// <summary>
    /// 单例模式
    /// </summary>
    public static ReadLanguage Instance
    {
        get
        {
            if (instance == null)
               instance = new ReadLanguage();

            return instance;
        }

    }

    /// <summary>
    /// 读取文件 name为文件的名字
    /// </summary>
    public void ReadTxt(string name)
    {
        //文件初始化
        infoTxt = Resources.Load("LanguageConfig/" + name) as TextAsset;
        //如果文件为空 就读取英文的
        if (infoTxt == null)
        {
            // A missing file falls back to the English one, named from the text before the first
            // underscore: MainMenu_Korean becomes MainMenu_English.
            string[] sourceName = name.Split('_');
            name = sourceName[0] + "_" + "English";

            Debug.Log("I need English test: " + name);
            infoTxt = Resources.Load("LanguageConfig/" + name) as TextAsset;
        }
        Debug.Log(name);
        //读取文件内容
        string infoTxtText = infoTxt.ToString();

        //根据 =与换行符进行分割
        language = infoTxtText.Split(new char[] { '=', '\n' });
        //提取我要修改的数值
        tI = int.Parse(language[0]) * 2;

        text = new string[tI];
        //从第[1]个内容开始为我要修改的文本 
        for (int i = 1; i <= tI; i++)
        {
            text[i - 1] = language[i];
        }

    }
    /// <summary>
    /// 获取文本
    /// </summary>
    /// <returns></returns>
    public string[] GetText()
    {
        return text;
    }
}

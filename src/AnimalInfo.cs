/*
 * Reads a config text split on semicolons and newlines and answers per-id lookups of hp, defense,
 * speed, coin and model name from it. ReadTxt must run before any getter, because every getter
 * scans the alls array that it fills. Each getter steps through the ids seven slots apart. When no
 * id matches, it returns 0, or the string "null" for the model name.
 */
using UnityEngine;

public class AnimalInfo
{
    /// <summary>
    /// Created lazily by Instance on first access and then shared by every caller.
    /// </summary>
    static AnimalInfo instance;
    public static AnimalInfo Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new AnimalInfo();
            }
            return instance;
        }
    }
    
    //取txt表的信息
    TextAsset infoTxt;
    /// <summary>
    /// Flat token list in records of seven: model name, id, hp, defense, speed, coin, then one slot
    /// that stays null.
    /// </summary>
    string[] alls;
    
    //read
    public void ReadTxt()
    {
        infoTxt = Resources.Load("Configs/AniamalsData") as TextAsset;
        string[] readtxt = infoTxt.ToString().Split(';', '\n');
        // The first two tokens are dropped and n advances on every token, so token i lands at
        // alls[i - 2]. Tokens with i % 7 == 1 are not copied, which leaves null at alls[6],
        // alls[13] and so on.
        alls = new string[readtxt.Length - 2];
        int n = 0;
        for (int i = 2; i < readtxt.Length; i++)
        {
            if (i % 7 != 1)
            {
                alls[n] = readtxt[i];
            }
            n++;
        }
    }

    public int GetHp(string id)
    {
        int hp = 0;
        // Ids sit at 1, 8, 15 and so on, and each field is read relative to the matching id. For
        // an id at alls[8], the hp is alls[9]. int.Parse throws if that token is not a number.
        for (int i = 1; i < alls.Length; i += 7)
        {
            if (alls[i] != id)
                hp = 0;
            else
            {
                hp = int.Parse(alls[i + 1]);
                break;
            }
        }
        
        return hp;
    }

    public int GetDef(string id)
    {
        int def = 0;
        for (int i = 1; i < alls.Length; i += 7)
        {
            if (alls[i] != id)
                def = 0;
            else
            {
                def = int.Parse(alls[i + 2]);
                break;
            }
        }
        return def;
    }

    public int GetSpe(string id)
    {
        int speed = 0;
        for (int i = 1; i < alls.Length; i += 7)
        {
            if (alls[i] != id)
                speed = 0;
            else
            {
                speed = int.Parse(alls[i + 3]);
                break;
            }
        }
        return speed;
    }

    public int GetCoin(string id)
    {
        int coin = 0;
        for (int i = 1; i < alls.Length; i += 7)
        {
            if (alls[i] != id)
                coin = 0;
            else
            {
                coin = int.Parse(alls[i + 4]);
                break;
            }
        }
        return coin;
    }

    public string GetModelName(string id)
    {
        string modelName = "null";
        for (int i = 1; i < alls.Length; i += 7)
        {
            if (alls[i] != id)
                modelName = "null";
            else
            {
                // The model name is the token just before the id.
                modelName = alls[i - 1];
                break;
            }
        }
        return modelName;
    }
}

using UnityEngine;

public class AnimalInfo
{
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
    string[] alls;
    
    //read
    public void ReadTxt()
    {
        infoTxt = Resources.Load("Configs/AniamalsData") as TextAsset;
        string[] readtxt = infoTxt.ToString().Split(';', '\n');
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
        int a = 0;
        for (int i = 1; i < alls.Length; i += 7)
        {
            if (alls[i] != id)
                a = 0;
            else
            {
                a = int.Parse(alls[i + 1]);
                break;
            }
        }
        
        return a;
    }

    public int GetDef(string id)
    {
        int a = 0;
        for (int i = 1; i < alls.Length; i += 7)
        {
            if (alls[i] != id)
                a = 0;
            else
            {
                a = int.Parse(alls[i + 2]);
                break;
            }
        }
        return a;
    }

    public int GetSpe(string id)
    {
        int a = 0;
        for (int i = 1; i < alls.Length; i += 7)
        {
            if (alls[i] != id)
                a = 0;
            else
            {
                a = int.Parse(alls[i + 3]);
                break;
            }
        }
        return a;
    }

    public int GetCoin(string id)
    {
        int a = 0;
        for (int i = 1; i < alls.Length; i += 7)
        {
            if (alls[i] != id)
                a = 0;
            else
            {
                a = int.Parse(alls[i + 4]);
                break;
            }
        }
        return a;
    }

    public string GetModelName(string id)
    {
        string a = "null";
        for (int i = 1; i < alls.Length; i += 7)
        {
            if (alls[i] != id)
                a = "null";
            else
            {
                a = alls[i - 1];
                break;
            }
        }
        return a;
    }
}

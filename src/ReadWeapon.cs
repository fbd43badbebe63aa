/*
 * Serves weapon data from a text resource in Resources/Configs whose name ends with the player's
 * language setting. The text is split into fields on ';' and newlines and read as fixed records of
 * 8 fields. From offset 1 they hold the id, name, damage, power, precision, price, an owned flag
 * and an explanation text. Every getter scans the records by stepping 8 fields from index 1,
 * compares the id, and reads one offset from the matching record.
 */
using UnityEngine;

public class ReadWeapon
{
    /// <summary>
    /// Instance creates this lazily, so the file is read once, on first access.
    /// </summary>
    private static ReadWeapon instance;
    private TextAsset infoTxt;
    private string[] alls;
    private string[] weapon;
    /// <summary>
    /// Number of fields per record; every lookup steps by this amount.
    /// </summary>
    private int interval = 8;

    public static ReadWeapon Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new ReadWeapon();
                instance.ReadTxt();
            }

            return instance;
        }
    }

    //读取文本
    public void ReadTxt()
    {
        // The language is read when ReadTxt runs, so it must be set before the first Instance
        // access, or ReadTxt must be called again after a change.
        string temp = ArCher_PlayerState.Instance.Language;
        temp = "Configs/WeaponData" + temp;
        infoTxt = Resources.Load(temp) as TextAsset;
        string str = infoTxt.ToString();
        //按；进行分割
        weapon = str.Split(';', '\n');
    }
    //得到武器名字
    public string GetNum(string id)
    {
        // Returns a single space if no record matches.
        string tmp = " ";
        int i = 1;
        // Example: with ids at indices 1, 9 and 17, a match at index 9 returns the name at index
        // 10.
        while (i < weapon.Length)
        {
            if (weapon[i] != id)
            {
                tmp = " ";
            }
            else
            {
                tmp = weapon[i + 1];
                break;
            }
            i += interval;
        }
        return tmp;
    }
    //得到伤害
    public int GetDamage(string id)
    {
        // Damage sits two fields after the id. A missing id gives 0, and a non-numeric field makes
        // int.Parse throw.
        int tmp = 0;
        int i = 1;
        while (i < weapon.Length)
        {
            if (weapon[i] != id)
            {
                tmp = 0;
            }
            else
            {
                tmp = int.Parse(weapon[i + 2]);
                break;
            }
            i += interval;
        }
        return tmp;
    }
    //得到穿透
    public int GetPower(string id)
    {
        // Reads power at offset 3; returns 0 when the id is absent.
        int tmp = 0;
        int i = 1;
        while (i < weapon.Length)
        {
            if (weapon[i] != id)
            {
                tmp = 0;
            }
            else
            {
                tmp = int.Parse(weapon[i + 3]);
                break;
            }
            i += interval;
        }
        return tmp;
    }
    //得到精准
    public int GetPrecise(string id)
    {
        // Reads precision at offset 4; returns 0 when the id is absent.
        int tmp = 0;
        int i = 1;
        while (i < weapon.Length)
        {
            if (weapon[i] != id)
            {
                tmp = 0;
            }
            else
            {
                tmp = int.Parse(weapon[i + 4]);
                break;
            }
            i += interval;
        }
        return tmp;
    }
    //得到金钱
    public int GetPriece(string id)
    {
        // Reads price at offset 5; returns 0 when the id is absent.
        int tmp = 0;
        int i = 1;
        while (i < weapon.Length)
        {
            if (weapon[i] != id)
            {
                tmp = 0;
            }
            else
            {
                tmp = int.Parse(weapon[i + 5]);
                break;
            }
            i += interval;
        }
        return tmp;
    }
    //玩家是否获得
    public bool GetOwn(string id)
    {
        // Ownership is stored in PlayerPrefs under the item's name. A stored 0, which is also what
        // GetInt returns for a missing key, is replaced by the file's flag at offset 6. The item
        // counts as owned only if the stored value is then exactly 1. Example: a file flag of 1
        // stores 1 and returns true; a flag of 0 leaves 0 and returns false until something else
        // stores 1.
        bool bl = false;
        int temp = 0;
        int i = 1;
        while (i < weapon.Length)
        {
            if (weapon[i] != id)
            {
                bl = false;
            }
            else
            {
                temp = int.Parse(weapon[i + 6]);
                if (PlayerPrefs.GetInt(GetNum(id)) == 0)
                {
                    PlayerPrefs.SetInt(GetNum(id), temp);
                }
                if (PlayerPrefs.GetInt(GetNum(id)) == 1)
                {
                    bl = true;
                }
                else
                {
                    bl = false;
                }
                break;
            }
            i += interval;
        }
        return bl;
    }
    //得到解释文本
    public string GetExplain(string id)
    {
        // Reads the explanation at offset 7; returns a single space if the id is absent.
        string tmp = " ";
        int i = 1;
        while (i < weapon.Length)
        {
            if (weapon[i] != id)
            {
                tmp = " ";
            }
            else
            {
                tmp = weapon[i + 7];
                break;
            }
            i += interval;
        }
        return tmp;
    }
}

/*
 * Holds the player's bow, three arrow parts, and the damage, power, precision and coin figures,
 * all kept in PlayerPrefs. Every getter rereads PlayerPrefs and every setter writes it, so the
 * private fields only mirror the last read or write. The lazily built singleton fills default
 * equipment into empty slots and recomputes any stat that reads as 0. Each Count method combines
 * ReadWeapon figures for the bow and arrow parts and saves the result.
 */
using UnityEngine;

public class PlayerModel
{
    
    private static PlayerModel instance;

    private float damage = 0;
    private float power = 0;
    private float precision = 0;
    private int coin = 0;

    private string bowNum;
    private string arrow1;
    private string arrow2;
    private string arrow3;

    public static PlayerModel Instance
    {
        get
        {
            // The instance is built on first access only, so InitInfo runs once, right after
            // creation.
            if (instance == null)
            {
                instance = new PlayerModel();
                instance.InitInfo();
            }
            return instance;
        }
    }
    public void InitInfo()
    {
        // PlayerPrefs.GetString gives an empty string for a missing key, so a first run gets the
        // default bow and parts. They are set before the Count calls below because those calls
        // read them.
        if (BowNum == string.Empty)
        {
            BowNum = "木弓";
        }
        if (Arrow1 == string.Empty)
        {
            Arrow1 = "直宽箭头";
        }
        if (Arrow2 == string.Empty)
        {
            Arrow2 = "软木";
        }
        if (Arrow3 == string.Empty)
        {
            Arrow3 = "短箭羽";
        }

        // A stat saved as 0 counts as not yet computed and is recalculated from the equipment
        // whenever the singleton is built.
        if (Damage == 0)
        {
            CountDamage();
        }
        if (Power == 0)
        {
            CountPower();
        }
        if (Precision == 0)
        {
            CountPrecision();
        }
    }



    #region 属性

    public float Damage
    {
        get { damage = PlayerPrefs.GetInt(StringManage.damage); return damage; }
        // The float is truncated to int for storage, so setting 12.7 reads back as 12.
        set { damage = value; PlayerPrefs.SetInt(StringManage.damage, (int)damage); }
    }


    public float Precision
    {
        get { precision = PlayerPrefs.GetInt(StringManage.precision); return precision; }
        set { precision = value; PlayerPrefs.SetInt(StringManage.precision, (int)precision); }
    }

    public float Power
    {
        get { power = PlayerPrefs.GetInt(StringManage.power); return power; }
        set { power = value; PlayerPrefs.SetInt(StringManage.power, (int)power); }
    }
    public int Coin
    {
        get { coin = PlayerPrefs.GetInt(StringManage.coin); return coin; }
        set { coin = value; PlayerPrefs.SetInt(StringManage.coin, coin); }
    }
    public string BowNum
    {
        get { bowNum = PlayerPrefs.GetString(StringManage.bowNum); return bowNum; }
        set { bowNum = value; PlayerPrefs.SetString(StringManage.bowNum, bowNum); }
    }
    public string Arrow1
    {
        get { arrow1 = PlayerPrefs.GetString(StringManage.arrow1); return arrow1; }
        set { arrow1 = value; PlayerPrefs.SetString(StringManage.arrow1, arrow1); }
    }
    public string Arrow2
    {
        get { arrow2 = PlayerPrefs.GetString(StringManage.arrow2); return arrow2; }
        set { arrow2 = value; PlayerPrefs.SetString(StringManage.arrow2, arrow2); }
    }
    public string Arrow3
    {
        get { arrow3 = PlayerPrefs.GetString(StringManage.arrow3); return arrow3; }
        set { arrow3 = value; PlayerPrefs.SetString(StringManage.arrow3, arrow3); }
    }
    #endregion

    /// <summary>
    /// 计算伤害值
    /// </summary>
    public void CountDamage()
    {
        // The bow gives the base. arrow1 and arrow2 each scale it by their value as a percent with
        // integer division, and a positive bonus also adds 1. arrow3 is added flat. Example: bow
        // 50 with arrow1 at 20 gives 50 + 1000/100 + 1 = 61; arrow2 at -10 gives 61 - 610/100 =
        // 55; arrow3 at 3 gives 58.
        int total = 0;
        total += ReadWeapon.Instance.GetDamage(BowNum);
        if (ReadWeapon.Instance.GetDamage(Arrow1) > 0)
        {
            total = total + total * ReadWeapon.Instance.GetDamage(Arrow1) / 100 + 1;
        }
        else if (ReadWeapon.Instance.GetDamage(Arrow1) < 0)
        {
            // A negative value is negated before use, so the loss truncates toward zero. For
            // example, 55 with -15 loses 825/100 = 8, leaving 47.
            total -= total * -ReadWeapon.Instance.GetDamage(Arrow1) / 100;
        }

        if (ReadWeapon.Instance.GetDamage(Arrow2) > 0)
        {
            total = total + total * ReadWeapon.Instance.GetDamage(Arrow2) / 100 + 1;
        }
        else if (ReadWeapon.Instance.GetDamage(Arrow2) < 0)
        {
            total -= total * -ReadWeapon.Instance.GetDamage(Arrow2) / 100;
        }

        total += ReadWeapon.Instance.GetDamage(Arrow3);
        Damage = total;
    }

    /// <summary>
    /// 计算力量值
    /// </summary>
    public void CountPower()
    {
        // Follows the same steps as CountDamage, using each item's power figure.
        int total = 0;
        total += ReadWeapon.Instance.GetPower(BowNum);
        if (ReadWeapon.Instance.GetPower(Arrow1) > 0)
        {
            total = total + total * ReadWeapon.Instance.GetPower(Arrow1) / 100 + 1;
        }
        else if (ReadWeapon.Instance.GetPower(Arrow1) < 0)
        {
            total -= total * -ReadWeapon.Instance.GetPower(Arrow1) / 100;
        }

        if (ReadWeapon.Instance.GetPower(Arrow2) > 0)
        {
            total = total + total * ReadWeapon.Instance.GetPower(Arrow2) / 100 + 1;
        }
        else if (ReadWeapon.Instance.GetPower(Arrow2) < 0)
        {
            total -= total * -ReadWeapon.Instance.GetPower(Arrow2) / 100;
        }

        total += ReadWeapon.Instance.GetPower(Arrow3);
        Power = total;
    }

    /// <summary>
    /// 计算精度值
    /// </summary>
    public void CountPrecision()
    {
        // Follows the same steps again with each item's precision figure, saved through Precision.
        int total = 0;
        total += ReadWeapon.Instance.GetPrecise(BowNum);
        if (ReadWeapon.Instance.GetPrecise(Arrow1) > 0)
        {
            total = total + total * ReadWeapon.Instance.GetPrecise(Arrow1) / 100 + 1;
        }
        else if (ReadWeapon.Instance.GetPrecise(Arrow1) < 0)
        {
            total -= total * -ReadWeapon.Instance.GetPrecise(Arrow1) / 100;
        }

        if (ReadWeapon.Instance.GetPrecise(Arrow2) > 0)
        {
            total = total + total * ReadWeapon.Instance.GetPrecise(Arrow2) / 100 + 1;
        }
        else if (ReadWeapon.Instance.GetPrecise(Arrow2) < 0)
        {
            total -= total * -ReadWeapon.Instance.GetPrecise(Arrow2) / 100;
        }

        total += ReadWeapon.Instance.GetPrecise(Arrow3);
        Precision = total;
    }
} 

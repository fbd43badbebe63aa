/*
 * Drives the weapon shop's detail panel. Awake loads the weapon table through ReadWeapon, picks
 * stat and equip labels for the player's language and caches the UI elements. OpenData shows one
 * weapon by key: it sets the buy button, equip label, price, title, stats text and a rotating 3D
 * preview. Buy and Use then act on the same key stored in nowStr, so OpenData must run first. The
 * weapon kind is the hundreds digit of the weapon's number and decides the preview placement,
 * whether stats show as percentages and which equip slot Use fills.
 */
using UnityEngine;
using UnityEngine.UI;


public class WeaponMessage : MonoBehaviour
{
    private Text coinText;

    private Text buyText;
    private Text titleText;
    private Text detailedText1;
    private Text detailedText2;
    
    private Text useText;
    private GameObject buy;
    private GameObject weapon;
    private Transform pos;
    private GameObject lastWeapon;
    Vector3 pos2;
    Vector3 pos4;

    string nowStr;

    string damage_str;
    string power_str;
    string accuracy_str;
    string use_str;
    string used_str;
    private void Awake()
    {
        // Loading the table here means it is read before OpenData queries it.
        ReadWeapon.Instance.ReadTxt();

        // A language not listed here leaves the three labels null, so stat lines show only their
        // numbers.
        if(ArCher_PlayerState.Instance.Language== "Chinese")
        {
            damage_str = "伤害:  ";
            power_str = "张力:  ";
            accuracy_str = "精度:  ";
        }
        else if (ArCher_PlayerState.Instance.Language == "English")
        {
            damage_str = "Damage:  ";
            power_str = "Power:  ";
            accuracy_str = "Accuracy:  ";
        }
        else if(ArCher_PlayerState.Instance.Language== "Japanese")
        {
            damage_str = "伤:  ";
            power_str = "张力:  ";
            accuracy_str = "精度:  ";
        }
        else if (ArCher_PlayerState.Instance.Language == "Korean")
        {
            damage_str = "상해:  ";
            power_str = "장력:  ";
            accuracy_str = "정확:  ";
        }
        else if (ArCher_PlayerState.Instance.Language == "Russian")
        {
            damage_str = "больно:  ";
            power_str = "натяжение:  ";
            accuracy_str = "точность:  ";
        }
        else if (ArCher_PlayerState.Instance.Language == "German")
        {
            damage_str = "Verletzt:  ";
            power_str = "Spannungen:  ";
            accuracy_str = "Präzision:  ";
        }
        else if (ArCher_PlayerState.Instance.Language == "Spanish")
        {
            damage_str = "Daño:  ";
            power_str = "La tensión:  ";
            accuracy_str = "La precisión:  ";
        }
        else if (ArCher_PlayerState.Instance.Language == "Italian")
        {
            damage_str = "Danno:  ";
            power_str = "La tensione:  ";
            accuracy_str = "Accuratezza:  ";
        }
        
        InitUseString();
        Obtain();
    }
    /// <summary>
    /// Each Find result below is used at once, so the Buy, Title, Detailed1, Detailed2 and Use
    /// children, the wuqikuPos object and the sibling Coin text must all exist.
    /// </summary>
    private void Obtain()
    {
        buy = transform.Find("Buy").gameObject;       

        pos = GameObject.Find("wuqikuPos").transform;

        coinText = transform.parent.Find("Coin").Find("Text").GetComponent<Text>();

        buyText = buy.transform.Find("Text").GetComponent<Text>();

        titleText = transform.Find("Title").GetComponent<Text>();

        detailedText1 = transform.Find("Detailed1").GetComponent<Text>();
       
        detailedText2 = transform.Find("Detailed2").GetComponent<Text>();
        

        useText = transform.Find("Use").Find("Text").GetComponent<Text>();

        coinText.text = PlayerModel.Instance.Coin.ToString();

        // pos2 and pos4 keep the preview point's x and z but set y to 0.83 and -10, for weapon
        // kinds 2 and 4.
        pos2 = new Vector3(pos.position.x, 0.83f, pos.position.z);
        pos4 = new Vector3(pos.position.x, -10, pos.position.z);
    }

    public void OpenData(string a,string b)
    {
        // nowStr is the key that Buy and Use act on later.
        nowStr = a;

        // The buy button shows only for weapons that are not yet owned.
        if (ReadWeapon.Instance.GetOwn(a))
        {
            buy.SetActive(false);
        }
        else
        {
            buy.SetActive(true);
        }

        ChangEquipShow(a);

        ShowWeapon(a);

        // The price goes into the buy button's text, so it is only visible while that button is
        // active.
        buyText.text= ReadWeapon.Instance.GetPriece(a).ToString();

        // The title comes from the caller's second argument, not from the weapon table.
        titleText.text = b;
        

        ShowText(a);
    }

    public void CloseData()
    {
        // Removes the preview so it does not stay in the scene after the panel closes.
        if(lastWeapon!=null)
        Destroy(lastWeapon);
    }
    private void ShowText(string a)
    {
       
        int kind;
        kind = int.Parse(ReadWeapon.Instance.GetNum(a));
        // Kind is the hundreds digit: the number 1203 gives 1203 % 1000 = 203, then 203 / 100 = 2.
        kind = kind % 1000 / 100;

        detailedText1.text = string.Empty;
        int value = ReadWeapon.Instance.GetDamage(a);
        // A stat of zero is left out entirely, and kinds 2 and 3 show their stats as percentages.
        if (value != 0)
        {
            detailedText1.text += damage_str;
            detailedText1.text += ReadWeapon.Instance.GetDamage(a).ToString();
            if (kind == 2 || kind == 3)
            {
                detailedText1.text += "%";
                detailedText1.text += '\n';
            }
            else
                detailedText1.text += '\n';
        }

        value = ReadWeapon.Instance.GetPower(a);
        if (value != 0)
        {
            detailedText1.text += power_str;
            detailedText1.text += ReadWeapon.Instance.GetPower(a).ToString();
            if (kind == 2 || kind == 3)
            {
                detailedText1.text += "%";
                detailedText1.text += '\n';
            }
            else
                detailedText1.text += '\n';
        }
           

        value = ReadWeapon.Instance.GetPrecise(a);
        if (value != 0)
        {
            detailedText1.text += accuracy_str;
            detailedText1.text += ReadWeapon.Instance.GetPrecise(a).ToString();
            if (kind == 2 || kind == 3)
            {
                detailedText1.text += "%";
                detailedText1.text += '\n';
            }
            else
                detailedText1.text += '\n';
        }

        detailedText2.text = ReadWeapon.Instance.GetExplain(a);
    }
    private void ShowWeapon(string a)
    {
  
        int kind = int.Parse(ReadWeapon.Instance.GetNum(a));
        kind = kind % 1000 / 100;
        // The prefab is loaded from the Resources "Bow" folder, named by the weapon's number.
        weapon = Resources.Load("Bow/" + ReadWeapon.Instance.GetNum(a)) as GameObject;

        // Each kind has its own spawn point and scale, and kind 3 is flattened to 0.7 on y; any
        // other kind gets no instance.
        switch (kind)
        {
            
            case 1:
                weapon = GameObject.Instantiate(weapon, pos.position, pos.rotation);
                weapon.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                weapon.AddComponent<WeaponRotate>();
                break;
            case 2:
                weapon = GameObject.Instantiate(weapon, pos2, pos.rotation);
                weapon.transform.localScale = new Vector3(3f, 3f, 3f);
                weapon.AddComponent<WeaponRotate>();    
                break;
            case 3:
                weapon = GameObject.Instantiate(weapon, pos.position, pos.rotation);
                weapon.transform.localScale = new Vector3(5, 0.7f, 5);
                weapon.AddComponent<WeaponRotate>();
                break;
            case 4:
                weapon = GameObject.Instantiate(weapon, pos4, pos.rotation);
                weapon.transform.localScale = new Vector3(6, 6, 6);
                weapon.AddComponent<WeaponRotate>();
                break;
            default:
                break;
        }

        // The previous preview is destroyed only after the new one exists, and lastWeapon then
        // tracks the new one so that CloseData and DestroyLastWeapon can remove it.
        if (lastWeapon!=null)
            Destroy(lastWeapon);
        lastWeapon = weapon;
    }

    void InitUseString()
    {
        // German reuses the English strings, and a language not listed leaves both strings null.
        switch (ArCher_PlayerState.Instance.Language)
        {
            case "Chinese":
                use_str = "装备";
                used_str = "已装备";
                break;
            case "English":
                use_str = "Equipped";
                used_str = "in the use";
                break;
            case "Japanese":
                use_str = "装備";
                used_str = "装備済み";
                break;
            case "Korean":
                use_str = "장비";
                used_str = "이미 장비를 갖추다";
                break;
            case "Russian":
                use_str = "снаряжение";
                used_str = "Уже снаряжение";
                break;
            case "Spanish":
                use_str = "equipo";
                used_str = "Se ha dotado";
                break;
            case "Italian":
                use_str = "Attrezzature";
                used_str = "Ha delle attrezzature";
                break;
            case "German":
                use_str = "Equipped";
                used_str = "in the use";
                break;
        }
    }


    void ChangEquipShow(string str)
    {
        // The label reads used_str when the key matches the equipped bow or any of the three arrow
        // slots, and use_str otherwise.
        useText.text = use_str;

        if (PlayerModel.Instance.BowNum == str)
        {
            useText.text = used_str;
        }
    
        else if (PlayerModel.Instance.Arrow1 == str)
        {
            useText.text = used_str;
        }
    
        else if (PlayerModel.Instance.Arrow2 == str)
        {
            useText.text = used_str;
        }
    
        else if (PlayerModel.Instance.Arrow3 == str)
        {
            useText.text = used_str;
        }

    }

    public void DestroyLastWeapon()
    {
        Destroy(lastWeapon);
    }

    public void Buy()
    {
        // Writes 1 to PlayerPrefs under the weapon's number and takes the price from the coin
        // total; with too few coins nothing changes.
        if (PlayerModel.Instance.Coin >= ReadWeapon.Instance.GetPriece(nowStr))
        {
            PlayerPrefs.SetInt(ReadWeapon.Instance.GetNum(nowStr), 1);
            PlayerModel.Instance.Coin -= ReadWeapon.Instance.GetPriece(nowStr);
            coinText.text = PlayerModel.Instance.Coin.ToString();
            buy.SetActive(false);
        }

    }

    public void Use()
    {
        // Unowned weapons cannot be equipped; kind 1 sets the bow and kinds 2 to 4 fill arrow
        // slots 1 to 3.
        if (ReadWeapon.Instance.GetOwn(nowStr))
        {
            int kind = int.Parse(ReadWeapon.Instance.GetNum(nowStr));
            kind = kind % 1000 / 100;
            switch (kind)
            {
                //弓
                case 1:

                    PlayerModel.Instance.BowNum = nowStr;
                    break;

                //箭
                case 2:
                    PlayerModel.Instance.Arrow1 = nowStr;
                    break;
                //箭
                case 3:
                    PlayerModel.Instance.Arrow2 = nowStr;
                    break;
                //箭
                case 4:
                    PlayerModel.Instance.Arrow3 = nowStr;
                    break;
                default:
                    break;
            }

            ChangEquipShow(nowStr);

            // Player damage, power and precision are recomputed after the slot changes so that
            // they match the new gear.
            PlayerModel.Instance.CountDamage();
            PlayerModel.Instance.CountPower();
            PlayerModel.Instance.CountPrecision();
        }
    }
}

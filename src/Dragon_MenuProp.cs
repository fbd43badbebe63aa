/*
 * A shop entry for one prop, chosen by the object's name. It shows the owned count and buys one
 * unit per button click with saved coins.
 */
using UnityEngine;
using UnityEngine.UI;

public class Dragon_MenuProp : MonoBehaviour
{
    string name;
    string keyName;
    int price;      //价格

    Button btn;
    Text text;
    void Start()
    {
        name = transform.name;
        btn = transform.Find("btn").GetComponent<Button>();
        btn.onClick.AddListener(Buy);
        text = transform.Find("Num").GetComponent<Text>();

        // The checks run in order, so a name containing both "arrow" and "ice" becomes the arrow
        // prop; arrow and hp cost 1000, ice costs 500.
        if (name.Contains("arrow"))
        {
            keyName = "Dragon_PropArrow";
            text.text = PlayerPrefs.GetInt(keyName).ToString();
            price = 1000;
        }
        else if (name.Contains("ice"))
        {
            keyName = "Dragon_PropIce";
            text.text = PlayerPrefs.GetInt(keyName).ToString();
            price = 500;
        }
        else if (name.Contains("hp"))
        {
            keyName = "Dragon_PropHp";
            text.text = PlayerPrefs.GetInt(keyName).ToString();
            price = 1000;
        }

    }

    /// <summary>
    /// 购买道具
    /// </summary>
    void Buy()
    {
        GameObject.Find("ButtonBGM").GetComponent<AudioSource>().Play();  //商店音效
        // Example: with 1200 coins, buying ice raises its count by one and leaves 700 coins. With
        // fewer coins than the price nothing changes, but the sound still plays.
        if (PlayerPrefs.GetInt("Coin") >= price)
        {
            int count = PlayerPrefs.GetInt(keyName);
            count++;

            PlayerPrefs.SetInt(keyName, count);
            text.text = count.ToString();

            PlayerPrefs.SetInt("Coin", PlayerPrefs.GetInt("Coin") - price);
        }
    }
}

/*
 * Shows the castle's saved health out of 1000 as text and as a fill bar, and lets the player
 * repair it with coins.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 游戏堡垒生命显示
/// </summary>
public class Dragon_Castle : MonoBehaviour
{
    public Text castleRed_text;
    public Image castleRed_image;

    void Start()
    {
        int castleRed = PlayerPrefs.GetInt("Dragon_CastleHp");
        castleRed_text.text = castleRed.ToString();
        castleRed_image.fillAmount = castleRed / 1000f;
    }

    /// <summary>
    /// 修复主堡
    /// </summary>
    public void RepairCastle()
    {
        GameObject.Find("ButtonBGM").GetComponent<AudioSource>().Play();  //商店音效
        // A repair needs at least 100 coins and health below 1000. It adds 50, capped at 1000, and
        // always costs 100, e.g. 980 becomes 1000 for 100 coins. The sound plays even when the
        // repair is refused.
        if (PlayerPrefs.GetInt("Coin") >= 100 && PlayerPrefs.GetInt("Dragon_CastleHp") < 1000)
        {
            int castleRed = PlayerPrefs.GetInt("Dragon_CastleHp") + 50;
            if (castleRed > 1000) { castleRed = 1000; }

            PlayerPrefs.SetInt("Dragon_CastleHp", castleRed);
            castleRed_text.text = castleRed.ToString();
            castleRed_image.fillAmount = castleRed / 1000f;
            PlayerPrefs.SetInt("Coin", PlayerPrefs.GetInt("Coin") - 100);
        }

    }
}

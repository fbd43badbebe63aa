/*
 * Shows the coin count on the start page and refills a destroyed castle. Time scale is restored on
 * entry, and the coin text is refreshed every frame, so changes made elsewhere show at once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// 游戏开始页面金币显示
/// </summary>
public class Dragon_GoldText : MonoBehaviour
{
    Text coinText;      //金币数

    void Start()
    {
        Time.timeScale = 1;  //游戏恢复
        coinText = transform.Find("Text").GetComponent<Text>();

        //自动修复主堡
        if(PlayerPrefs.GetInt("Dragon_CastleHp") <= 0)
        {
            // The first refill, while Dragon_CastleHpF is still 0, gives full 1000 health and sets
            // the flag; later refills give only 200.
            if(PlayerPrefs.GetInt("Dragon_CastleHpF") == 0)
            {
                PlayerPrefs.SetInt("Dragon_CastleHp", 1000);
                PlayerPrefs.SetInt("Dragon_CastleHpF", 1);
            }
            else
            {
                PlayerPrefs.SetInt("Dragon_CastleHp", 200);
            }
        }
        
    }

    void Update()
    {
        coinText.text = PlayerPrefs.GetInt("Coin").ToString();
    }

}

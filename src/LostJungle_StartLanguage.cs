/*
 * Sets the start screen's quote and two button labels at Start. Each Text is found by object name
 * and filled from the multilingual lookup in the current global language.
 */
using UnityEngine;
using UnityEngine.UI;

public class LostJungle_StartLanguage : MonoBehaviour
{
    public Text Text_3, Text_4, Text_5;
    void Start()
    {
        Text_3 = GameObject.Find("Text_3").GetComponent<Text>();
        // Uses the same key as the loading screen's second text, so both screens show the same
        // line.
        Text_3.text = LostJungle_MultiLanguage.GetInstance().GetTextByLanguage("猎人语录：在探索中活下去，坚持越久越好。", LostJungle_GlobalThings.language);

        Text_4 = GameObject.Find("Text_4").GetComponent<Text>();
        Text_4.text = LostJungle_MultiLanguage.GetInstance().GetTextByLanguage("开启征程", LostJungle_GlobalThings.language);

        Text_5 = GameObject.Find("Text_5").GetComponent<Text>();
        Text_5.text = LostJungle_MultiLanguage.GetInstance().GetTextByLanguage("返回主页", LostJungle_GlobalThings.language);
    }
}

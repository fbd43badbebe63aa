/*
 * Sets the loading screen's two texts at Start. Each Text is found by its object name and filled
 * from the multilingual lookup in the current global language.
 */
using UnityEngine;
using UnityEngine.UI;

public class LostJungle_LoadingLanguage : MonoBehaviour
{
    public Text Text_1, Text_2;
    void Start()
    {
        Text_1 = GameObject.Find("Text_1").GetComponent<Text>();
        Text_1.text = LostJungle_MultiLanguage.GetInstance().GetTextByLanguage("正在加载资源，请保持网络畅通...", LostJungle_GlobalThings.language);

        Text_2 = GameObject.Find("Text_2").GetComponent<Text>();
        Text_2.text = LostJungle_MultiLanguage.GetInstance().GetTextByLanguage("猎人语录：在探索中活下去，坚持越久越好。", LostJungle_GlobalThings.language);
    }
}

/*
 * Sets the three end-of-run button labels at Start. Each Text is found by its scene object name
 * and filled from the multilingual lookup, using a fixed key and the language in
 * LostJungle_GlobalThings.language.
 */
using UnityEngine;
using UnityEngine.UI;

public class LostJungle_DeathLanguage : MonoBehaviour
{
    public Text Text_8, Text_9, Text_10;
    void Start()
    {
        // GameObject.Find overrides any Inspector assignment, so the scene needs an active object
        // with exactly this name.
        Text_8 = GameObject.Find("Text_8").GetComponent<Text>();
        Text_8.text = LostJungle_MultiLanguage.GetInstance().GetTextByLanguage("回到主页", LostJungle_GlobalThings.language);

        Text_9 = GameObject.Find("Text_9").GetComponent<Text>();
        Text_9.text = LostJungle_MultiLanguage.GetInstance().GetTextByLanguage("重新开始", LostJungle_GlobalThings.language);

        Text_10 = GameObject.Find("Text_10").GetComponent<Text>();
        Text_10.text = LostJungle_MultiLanguage.GetInstance().GetTextByLanguage("炫耀一下", LostJungle_GlobalThings.language);
    }
}

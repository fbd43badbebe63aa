/*
 * Translates the Text on this same GameObject at Start, using the current global language.
 */
using UnityEngine;
using UnityEngine.UI;

public class LostJungle_WaitGame : MonoBehaviour
{
    Text Text_6;
    void Start()
    {
        Text_6 = this.gameObject.GetComponent<Text>();
        Text_6.text = LostJungle_MultiLanguage.GetInstance().GetTextByLanguage("加载中...", LostJungle_GlobalThings.language);
    }
}

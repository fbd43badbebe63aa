/*
 * Shows the current level's name, read from PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 游戏页面 关卡名称显示
/// </summary>
public class Dragon_MainLevelName : MonoBehaviour
{
	void Awake ()
    {
        int countLevelId = PlayerPrefs.GetInt("currentmapid");
        // Only the last digit of the map id picks the name key, e.g. id 23 reads
        // "currentmapName3".
        countLevelId %= 10;
        string countLevelName = PlayerPrefs.GetString("currentmapName" + countLevelId.ToString());
        transform.GetComponent<Text>().text = countLevelName;

    }
}

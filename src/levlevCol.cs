/*
 * Level-complete screen. On Start it tells the 'shoot' object to change game state, shows and adds
 * the coin reward for the current map id, and hides the next button on the last map. OpenLevlevUI
 * scales the screen in over one second, then pauses the game. The next and menu buttons advance
 * stored progress and load a scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

using DG.Tweening;

/// <summary>
/// 游戏通关界面
/// </summary>
public class levlevCol : Singleton<levlevCol>
{
    void Start()
    {
        GameObject.Find("shoot").SendMessage("ChangeGameState");
        // Map 105 has no next level, so its button is hidden.
        if (PlayerPrefs.GetInt("currentmapid") == 105)
        {
            transform.Find("NButton").gameObject.SetActive(false);
        }
        // The reward is added to 'Coin' each time Start runs; ids outside 101 to 105 give none.
        switch (PlayerPrefs.GetInt("currentmapid"))
        {
            case 101:
                transform.Find("Text").GetComponent<Text>().text = "+700";
                PlayerPrefs.SetInt("Coin", PlayerPrefs.GetInt("Coin") + 700);
            break;
        case 102:
                transform.Find("Text").GetComponent<Text>().text = "+900";
                PlayerPrefs.SetInt("Coin", PlayerPrefs.GetInt("Coin") + 900);
                break;
        case 103:
                transform.Find("Text").GetComponent<Text>().text = "+1000";
                PlayerPrefs.SetInt("Coin", PlayerPrefs.GetInt("Coin") + 1000);
                break;
        case 104:
                transform.Find("Text").GetComponent<Text>().text = "+1000";
                PlayerPrefs.SetInt("Coin", PlayerPrefs.GetInt("Coin") + 1000);
                break;
        case 105:
                // The boss clone is removed on the final map.
                Destroy(GameObject.Find("MaxBoss(Clone)"));
                transform.Find("Text").GetComponent<Text>().text = "+3200";
                PlayerPrefs.SetInt("Coin", PlayerPrefs.GetInt("Coin") + 3200);
                break;
        }
    }
    /// <summary>
    /// 显示关卡信息
    /// </summary>
    public void OpenLevlevUI()
    {
        transform.DOScale(1, 1).OnComplete(() =>
        {
            // The pause happens only after the scale-in finishes, so the animation is not frozen.
            TimeCol._instance.PauseGame();
        });
    }
    /// <summary>
    /// 调用下一关
    /// </summary>
    public void OnLoadNextLevel()
    {
        int curmapid = PlayerPrefs.GetInt("currentmapid");
        // Uses the last digit of the map id: 103 gives 3, which passes, and the stored map becomes
        // 104.
        if (curmapid % 10 <= 5)
        {
            PlayerPrefs.SetInt("currentmapid", curmapid + 1);
            // Dragon_ShowMission advances only when it equals the finished level's last digit, so
            // replaying an earlier level leaves it alone: finishing 103 with it at 3 sets 4, with
            // it at 5 leaves 5.
            if (curmapid % 10 == PlayerPrefs.GetInt("Dragon_ShowMission"))
            {
                PlayerPrefs.SetInt("Dragon_ShowMission", PlayerPrefs.GetInt("Dragon_ShowMission") + 1);
            }
        }
        SceneManager.LoadScene("MainScenes");
    }
    /// <summary>
    /// 返回主菜单
    /// </summary>
    public void OnReturnMeum()
    {
        int curmapid = PlayerPrefs.GetInt("currentmapid");
        // Same progress rule as OnLoadNextLevel, but the current map id is left unchanged.
        if (curmapid % 10 <= 5 && curmapid % 10 == PlayerPrefs.GetInt("Dragon_ShowMission"))
        {
            PlayerPrefs.SetInt("Dragon_ShowMission", PlayerPrefs.GetInt("Dragon_ShowMission") + 1);
        }
        SceneManager.LoadScene("MenuScenes");
    }
}

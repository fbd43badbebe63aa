/*
 * Start-menu script. If the stored "loading" flag is "yes", it shows the loading object once and
 * resets the flag. It then makes sure the two record keys exist and fills two labels with
 * localized format strings and the stored counts. ExitToMenu releases asset bundle resources and
 * loads the "Menu" scene asynchronously.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LostJungle_tart_menu_crl : MonoBehaviour
{
    public Text maxLiveDayCount;
    public Text totalKilledMonsterNum;

    public GameObject loading;

    void Start()
    {
        if (PlayerPrefs.HasKey("loading"))
        {
            if (PlayerPrefs.GetString("loading") == "yes")
            {
                // Resetting the flag to "no" makes the loading screen appear only once each time
                // the flag is set to "yes".
                PlayerPrefs.SetString("loading", "no");
                loading.SetActive(true);
            }
        }
        
        ShowRecords();
    }

    void ShowRecords()
    {
        // Writing 0 for missing keys makes them exist for later HasKey checks; GetInt would read 0
        // either way.
        if (!PlayerPrefs.HasKey("totalKilledMonsterNum"))
        {
            PlayerPrefs.SetInt("totalKilledMonsterNum", 0);
        }
        
        if (!PlayerPrefs.HasKey("maxLiveDayCount"))
        {
            PlayerPrefs.SetInt("maxLiveDayCount",0);
        }
        
        // The public field is replaced by a scene lookup, so the label must be an object with
        // exactly this name.
        maxLiveDayCount = GameObject.Find("maxLiveDayCount").GetComponent<Text>();
        string dayRecordFormat = LostJungle_MultiLanguage.GetInstance().GetTextByLanguage("生存纪录", LostJungle_GlobalThings.language);
        // The localized text is the format pattern, and the stored count is substituted into its
        // first placeholder.
        maxLiveDayCount.text = string.Format(dayRecordFormat, PlayerPrefs.GetInt("maxLiveDayCount"));

        totalKilledMonsterNum = GameObject.Find("totalKilledMonsterNum").GetComponent<Text>();
        string killRecordFormat = LostJungle_MultiLanguage.GetInstance().GetTextByLanguage("击杀纪录", LostJungle_GlobalThings.language);
        totalKilledMonsterNum.text = string.Format(killRecordFormat, PlayerPrefs.GetInt("totalKilledMonsterNum"));
    }

    public void ExitToMenu()
    {
        // Loaded bundle resources are released before the scene change starts.
        AssetBundle_Resource._instance.DestoryResource();
        MainLoadingScene.LoadAsyncScene("Menu");
    }
}

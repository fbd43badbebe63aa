/*
 * Button handlers for an in-game menu. All three handlers run the same steps: restore normal time,
 * play the click sound on the object named ButtonBGM, and load MenuScenes asynchronously through
 * MainLoadingScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class MeumBar : MonoBehaviour {
    public GameObject returnMeum;
    public GameObject btn1;
    public GameObject btn2;
    /// <summary>
    /// 游戏返回
    /// </summary>
    public void OnBtnRetnClick() {
        // Time.timeScale is global and carries over into the next scene, so it is reset to 1
        // before the menu scene loads.
        Time.timeScale=1;
        GameObject.Find("ButtonBGM").GetComponent<AudioSource>().Play();
        MainLoadingScene.LoadAsyncScene("MenuScenes");

    }

    public void OnBtnNoClick() {
        Time.timeScale = 1;
        GameObject.Find("ButtonBGM").GetComponent<AudioSource>().Play();
        MainLoadingScene.LoadAsyncScene("MenuScenes");
    }
    public void OnBtnOkClick() {
        Time.timeScale = 1;
        GameObject.Find("ButtonBGM").GetComponent<AudioSource>().Play();
        MainLoadingScene.LoadAsyncScene("MenuScenes");
    }
}

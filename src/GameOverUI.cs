/*
 * Shows the game-over panel, restores a castle health value that has run out, sends the "shoot"
 * object its state-change message, and loads a scene for each button.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameOverUI : Singleton<GameOverUI>
{
    public Image bg;

    public void GameOverCall()
    {
        bg.gameObject.SetActive(true);
        // GetInt returns 0 for a missing key, so both a missing value and a depleted one are reset
        // to 200.
        if (PlayerPrefs.GetInt("Dragon_CastleHp") <= 0)
        {
            PlayerPrefs.SetInt("Dragon_CastleHp", 200);
        }
        // GameObject.Find searches by name and returns null when nothing matches, so this call
        // needs an active object named "shoot".
        GameObject.Find("shoot").SendMessage("ChangeGameState");
    }

    public void OnBtn_Anotherchallenge()
    {
        SceneManager.LoadScene("MainScenes");
    }

    public void OnBtn_GoMenu()
    {
        SceneManager.LoadScene("MenuScenes");
    }
}

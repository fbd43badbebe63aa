/*
 * Pauses and resumes the game by setting Unity's global Time.timeScale to 0 or 1.
 */
using UnityEngine;

public class TimeCol : Singleton<TimeCol> {
    /// <summary>
    /// 暂停游戏
    /// </summary>
    public void PauseGame() {
        Time.timeScale = 0f;
    }
    /// <summary>
    /// 继续游戏
    /// </summary>
    public void ContinueGame() {
        Time.timeScale = 1;
    }
}

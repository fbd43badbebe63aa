/*
 * Holds player combat stats in memory and stage progress in PlayerPrefs, reached through a lazily
 * created shared instance. The first read of _playerMold builds the instance and runs InitInfo.
 * InitInfo resets the stats and fills in each progress value only where the stored value is still
 * 0.
 */
using UnityEngine;

public class DeadAwake_PlayerDataCtrl :MonoBehaviour
{
    private static DeadAwake_PlayerDataCtrl instance;
    private int playerHp;    // 玩家血量
    private int hostagesHp;  // 主角血量
    private int playerDamage;// 玩家收到的伤害
    private int playerPower; // 玩家力量

    #region 读取数据

    public static DeadAwake_PlayerDataCtrl _playerMold
    {
        get {
            // Built with new, it has no engine object and compares equal to null, so the reference itself is checked.
            if (ReferenceEquals(instance, null))
            {
                // Built only on first access; every later read returns this same object.
                instance = new DeadAwake_PlayerDataCtrl();
                instance.InitInfo();
            }
            return instance;
        }
    }

    private void InitInfo() // 初始化信息
    {
        // These stats reset each time the instance is built, while the progress values below
        // persist across sessions.
        _playerHp = 5;
        _hostagesHp = 7;
        _playerDamage = 4;
        _playerPower = 45;

        // 开始存储
        if (_maxMission == 0)
            _maxMission = 5;
        // PlayerPrefs.GetInt returns 0 for a missing key, so 0 means nothing is saved yet:
        // defaults become 5 stages in total, with stage 1 shown and selected.
        if (_showMission == 0)
            _showMission = 1;
        if (_newMission == 0)
            _newMission = 1;
    }

    public int _playerHp
    {
        get { return playerHp; }
        set { playerHp = value; }
    }

    public int _hostagesHp
    {
        get { return hostagesHp; }
        set { hostagesHp = value; }
    }
    
    public int _playerDamage
    {
        get { return playerDamage; }
        set { playerDamage = value; }
    }

    public int _playerPower
    {
        get { return playerPower; }
        set { playerPower = value; }
    }

    public int _maxMission
    {
        // Each read and write goes straight to PlayerPrefs under a key spelled like the property.
        get { return PlayerPrefs.GetInt("_maxMission"); }
        set { PlayerPrefs.SetInt("_maxMission", value); }
    }

    public int _showMission
    {
        get { return PlayerPrefs.GetInt("_showMission"); }
        set { PlayerPrefs.SetInt("_showMission", value); }
    }

    public int _newMission
    {
        get { return PlayerPrefs.GetInt("_newMission"); }
        set { PlayerPrefs.SetInt("_newMission", value); }
    }


#endregion

}

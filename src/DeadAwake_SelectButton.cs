/*
 * Drives the stage select screen. Start reads how many stages are unlocked and clears the lock and
 * tint on buttons 1 to that number. A click picks the button nearest the mouse. When that stage is
 * unlocked, the click saves it as the stage to play, loads the game scene and plays the button
 * sound that Start cached.
 */
using UnityEngine;
using UnityEngine.UI;

public class DeadAwake_SelectButton : MonoBehaviour
{
    // 含有的按钮信息
    private Transform m_tran; 
    private Transform[] missions;
    private int showMission;

    private void Start()
    {
        // 寻找 父亲
        m_tran = transform;
        showMission = DeadAwake_PlayerDataCtrl._playerMold._showMission;

        // 寻找场景对应关卡对应的button
        missions = new Transform[6];
        missions[1] = m_tran.Find("M1Btn");
        missions[2] = m_tran.Find("M2Btn");
        missions[3] = m_tran.Find("M3Btn");
        missions[4] = m_tran.Find("M4Btn");
        missions[5] = m_tran.Find("M5Btn");
        // 如果需要显示的话,就将其的锁打开,且颜色为白
        for(int i = 1; i <= showMission; i++)
        {
            missions[i].Find("lock").gameObject.SetActive(false);
            missions[i].GetComponent<Image>().color = Color.white;
        }
        // 读取按钮按下的声音
        DeadAwake_PlayerAudio.instance.FindAudio(DeadAwake_StringManage.bgm_button1);
    }

    public void ButtonToGame()
    {
        // 由于使用D3d,每个panel的Canvas都一样,所以找到与点击位置最近的物体进行获取数据
        float minDistance = 10000f;
        int playerSelectMission = 0;
        for (int i = 1; i <=5; i++)
        {
            // Keeps the nearest button, and with <= a tie goes to the later one. Example:
            // distances 300, 120, 80, 200 and 500 select stage 3. minDistance stores the distance
            // truncated to an int, so 80.7 is kept as 80.
            if (Vector3.Distance(missions[i].position, Input.mousePosition) <= minDistance)
            {
                minDistance = (int)Vector3.Distance(missions[i].position, Input.mousePosition);
                playerSelectMission = i;
            }
        }
        // 找到最近的物体后,进行存储,并后进游戏
        if (playerSelectMission <= showMission)
        {
            DeadAwake_PlayerDataCtrl._playerMold._newMission = playerSelectMission;
            MainLoadingScene.LoadAsyncScene(DeadAwake_StringManage.scene_Game);
            DeadAwake_PlayerAudio.instance.PlayAuio(DeadAwake_StringManage.bgm_button1);
        }           
    }

    public void BackToMeun()
    {
        MainLoadingScene.LoadAsyncScene("Menu");
        DeadAwake_PlayerAudio.instance.PlayAuio(DeadAwake_StringManage.bgm_button1);
    }


}

/*
 * Shows the mission tip panel at scene start: the panel eases to the centre, after 2.5 s slides up
 * toward y 800, and 1.5 s later the background music starts and the shared state becomes isgaming,
 * which the enemy and camera scripts wait for.
 */
using UnityEngine;
using UnityEngine.UI;

public class DeadAwake_BeforeCtrl : MonoBehaviour
{

    private RectTransform before_tran;
    private Text t;
    private bool isup;
    private bool isdown = true;

    private void Awake()
    {
        before_tran = transform as RectTransform;
        t = transform.Find("Text").GetComponent<Text>();
        InitTextChinese();
    }

    private void Start()
    {
        Invoke("MoveUp",2.5f);
        DeadAwake_EnemyAudio.instance.FindAudio("first");
        DeadAwake_EnemyAudio.instance.FindAudio("bgm");
        DeadAwake_EnemyAudio.instance.PlayAuio("first");
    }

    private void Update()
    {
        if (isdown)
        {
            // Lerp by 0.2 each frame covers a fifth of the remaining gap, e.g. 800 to 640 to 512,
            // so the speed follows frame rate and the target is approached, not reached.
            before_tran.localPosition = Vector3.Lerp(before_tran.localPosition, new Vector3(0, 0, 0),0.2f);
        }
        if (isup)
        {
            before_tran.localPosition = Vector3.Lerp(before_tran.localPosition, new Vector3(0, 800, 0), 0.2f);
        }
    }

    private void InitTextChinese()
    {
        // Missions 1 to 5 each get a tip; any other number leaves the Text as it was.
        switch (DeadAwake_PlayerDataCtrl._playerMold._newMission)
        {
            case 1:
                t.text = "尽量射击头部";
                break;
            case 2:
                t.text = "尝试射击油桶";
                break;
            case 3:
                t.text = "注意雷达";
                break;
            case 4:
                t.text = "保护好平民";
                break;
            case 5:
                t.text = "保护好自己，保护好平民";
                break;
        }
    }
    private void MoveUp()
    {
        // isdown is cleared so the two Lerps no longer pull against each other.
        isdown = false;
        isup = true;
        Invoke("GameBegin", 1.5f);
    }

    private void GameBegin()
    {
        isup = false;
        DeadAwake_EnemyAudio.instance.PlayAuio("bgm");
        DeadAwake_GameState._instance._gameSceneState = DeadAwake_GameSceneState.isgaming;
    }
}

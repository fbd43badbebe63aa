/*
 * Routes input to LostJungle_PlayerController and keeps the screen awake. The A key always draws
 * on press and shoots on release, and the left mouse button does the same only while
 * ArCher_PlayerState.Instance._isLog is set. In that same state a Go button appears and toggles
 * between OnPress and OnRelease.
 */
using UnityEngine;
using UnityEngine.UI;

public class LostJungle_BleCtrl : MonoBehaviour {

    private LostJungle_PlayerController m_player;
    public Button go_btn;
    private Text goBtn_text;

    // Use this for initialization
    void Start()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        m_player = GameObject.Find("player").GetComponent<LostJungle_PlayerController>();
        go_btn.gameObject.SetActive(false);
        if (ArCher_PlayerState.Instance._isLog)
        {
            go_btn.onClick.AddListener(GoButtonOn);
            go_btn.gameObject.SetActive(true);
            goBtn_text = go_btn.transform.Find("Text").GetComponent<Text>();  //用于改变按钮的文字状态
        }
    }

    // 拉弦按键.
    void PullDown()
    {
        m_player.OnDraw();
    }

    // 放弦按键.
    void PullUp()
    {
        m_player.OnShoot();
    }

    // 拉弦键持续按住.
    void LowerNock()
    {
        m_player.OnPress();
    }

    // 拉弦键取消按住.
    void MakeUp()
    {
        m_player.OnRelease();
    }

    // 键盘操作.
    void Update() 
    {
        if (ArCher_PlayerState.Instance._isLog)
        {
            if (Input.GetMouseButtonDown(0))
            {
                PullDown();
            }
            if (Input.GetMouseButtonUp(0))
            {
                PullUp();
            }
        }
        if (Input.GetKeyDown(KeyCode.A))
        {
            PullDown();
        }
        if (Input.GetKeyUp(KeyCode.A))
        {
            PullUp();
        }

    }

    /// <summary>
    /// Each click swaps the listener to the opposite handler and flips the label, so clicks
    /// alternate Go and Stop. goBtn_text is only fetched where this listener is added.
    /// </summary>
    void GoButtonOn()
    {
        m_player.OnPress();
        go_btn.onClick.RemoveListener(GoButtonOn);
        go_btn.onClick.AddListener(GoButtonOff);
        goBtn_text.text = "Stop"; 
    }

    void GoButtonOff()
    {
        m_player.OnRelease();
        go_btn.onClick.RemoveListener(GoButtonOff);
        go_btn.onClick.AddListener(GoButtonOn);
        goBtn_text.text = "Go";
    }
}

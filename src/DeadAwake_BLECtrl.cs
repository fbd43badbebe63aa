/*
 * Turns bow-draw input into three shared flags that DeadAwake_ShootArrow reads each frame through
 * the static _instance. PullDown and PullUp are public and can also be called directly. Each flag
 * stays as set until the opposite call, so readers must detect the change themselves.
 */
using UnityEngine;

public class DeadAwake_BLECtrl : MonoBehaviour
{
    public static DeadAwake_BLECtrl _instance;
    public bool pullDown;
    public bool keep;
    public bool pullUp;
    private float timer;
    private void Awake()
    {
        _instance = this;
        pullDown = false;
        pullUp = false;
        keep = false;
    }
    // Update is called once per frame
    void Update()
    {
        // Mouse button 0 only counts while ArCher_PlayerState reports _isLog; the A key below
        // works regardless.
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
    /// pullDown and keep stay true until PullUp; pullUp stays true after a release until the next
    /// PullDown.
    /// </summary>
    public void PullDown()
    {
        pullDown = true; ;
        pullUp = false;
        keep = true;
    }

    public void PullUp()
    {
        pullDown = false;
        pullUp = true;
        keep = false;
    }
}

/*
 * Holds the bow's draw state as three flags that PullDown and PullUp always set together, so other
 * code can poll pullDown, keep and pullUp through the static _instance. Each frame, mouse press
 * and release drive these calls while ArCher_PlayerState.Instance._isLog is set, and the A key
 * drives them in any case. Every release adds one to the "Test_Link" PlayerPrefs count.
 */
using UnityEngine;

/// <summary>
/// BLE控制
/// </summary>
public class BLECtrl_bow : MonoBehaviour {

	public static BLECtrl_bow _instance;
    /// <summary>
    /// 下拉
    /// </summary>
    public bool pullDown;
    /// <summary>
    /// 保持
    /// </summary>
    public bool keep;
    /// <summary>
    /// 松开
    /// </summary>
    public bool pullUp;

    private float timer;




    void Awake()
	{
        _instance = this;
        pullDown = false;
        pullUp = false;
        keep = false;

    }
    public void PullDown()
    {
        pullDown = true;
        pullUp = false;
        keep = true;

    }

    public void PullUp()
    {
        PlayerPrefs.SetInt("Test_Link", PlayerPrefs.GetInt("Test_Link") + 1);
        pullDown = false;
        pullUp = true;
        keep = false;

    }


	void Update()
    {
		if(ArCher_PlayerState.Instance._isLog)
		{
			if(Input.GetMouseButtonDown(0))
			{
				PullDown();
			}
			if(Input.GetMouseButtonUp(0))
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
}

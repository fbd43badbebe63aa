/*
 * The gameplay input hub. Left mouse press and release drive PlayerColax's draw and shot, and
 * Space cycles a highlight over three skill slots in SkillUI. A press made while a slot is
 * highlighted also triggers that slot's skill. ChangeGameState freezes time and blocks all of
 * these actions.
 */
using UnityEngine;

public class DragonBLE : MonoBehaviour {
    Transform skillPanel;
    private  bool isGaming = true;
    void Start () {
        skillPanel = GameObject.Find("Canvas").transform.Find("SkillUI");
    }

    public void ChangeGameState()
    {
        isGaming = false;
        Time.timeScale = 0;
    }
	// Update is called once per frame
	void Update () {
        // A skillCount of 999 means no slot is selected; otherwise the selected slot's stored count is
        // read again each frame.
        if (skillCount != 999)
        {
            skillCount = PlayerPrefs.GetInt(keyname);
        }
        // Once 2 seconds have passed since the last Space press, and either Space is still
        // unreleased or the selected slot's count is 0, the highlight is switched off and
        // selection resets to the first slot.
        if (isAn || skillCount==0)
        {
            time += Time.deltaTime;
            if (time >= 2)
            {
                isAn = false;
                skill_tran = null;
                if (last_anim!=null)
                {
                    last_anim.GetComponent<Animator>().Play("off");
                    last_anim = null;
                    slot = 1;
                    skillCount = 999;
                }
            }
        }

        if (Input.GetKeyDown(KeyCode.Space))
        {
            LowerNock();
        }
        if (Input.GetKeyUp(KeyCode.Space))
        {
            MakeUp();
        }

        if (Input.GetMouseButtonDown(0)&&ArCher_PlayerState.Instance._isLog)
        {
            PullDown();
        }
        if (Input.GetMouseButtonUp(0) && ArCher_PlayerState.Instance._isLog)
        {
            PullUp();
        }
    }

    public void PullUp()
    {
        if (PlayerColax._instance != null && isGaming)
        {
            PlayerColax._instance.LUP();
        }
    }

    public void PullDown()
    {
        if (PlayerColax._instance != null && isGaming)
        {
            if (skill_tran != null)
            {
                skill_tran.parent.GetComponent<SkillItem>().On_BtnClick();
            }
            PlayerColax._instance.LDOWN();
        }
    }

    Transform skill_tran;
    bool isAn = false;
    float time;

    int slot = 1;

    Transform last_anim;
    string keyname;
    int skillCount = 999;
    /// <summary>
    /// 搭弓
    /// </summary>
    public void MakeUp()
    {
        // This acts only if Space is released within 2 seconds of its press, because Update clears
        // isAn after that.
        if (isAn&& isGaming)
        {
            isAn = false;
            skill_tran = skillPanel.Find("Image"+slot.ToString()).transform.Find("Select");
            skill_tran.gameObject.SetActive(true);
            skill_tran.GetComponent<Animator>().Play("start");

            if (last_anim != null)
            {
                last_anim.GetComponent<Animator>().Play("off");
            }

            last_anim = skill_tran;
            keyname= skill_tran.parent.GetComponent<SkillItem>().keyName;
            skillCount = PlayerPrefs.GetInt(keyname);
            // Slots cycle 1, 2, 3, so a fourth release selects Image1 again.
            slot++;
            if (slot== 4)
            {
                slot = 1;
            }
        }

    }
    /// <summary>
    /// 放弓
    /// </summary>
    public void LowerNock()
    {
        if (isGaming)
        {
            isAn = true;
            time = 0;
        }
    }

}

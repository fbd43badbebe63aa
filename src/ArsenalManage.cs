/*
 * Controls the shop side of the armory: four category panels and a detail panel under
 * Canvas/wuqiku. A title click hides everything with Init, then SelectTitle opens one category. An
 * item click calls SelectButton, which fills and shows the detail panel through WeaponMessage.
 */
using UnityEngine;

public class ArsenalManage : MonoBehaviour
{
    private WeaponMessage weaponMsg;
    private Transform m_tran;
    private Transform wuqiku;
    private GameObject bowPanel;
    private GameObject arrow1Panel;
    private GameObject arrow2Panel;
    private GameObject arrow3Panel;
    private GameObject showpanel;
    void Start()
    {
        // Obtain must run before Init, because GameObject.Find("ShowPanel") only finds the panel
        // while it is still active, and Init deactivates it.
        Obtain();
        Init();
    }

    private void Obtain()
    {
        m_tran = transform;
        wuqiku = GameObject.Find("Canvas").transform.Find("wuqiku");
        weaponMsg = GameObject.Find("ShowPanel").GetComponent<WeaponMessage>();
        bowPanel = wuqiku.Find("BowPanel").gameObject;
        arrow1Panel = wuqiku.Find("Arrow1Panel").gameObject;
        arrow2Panel = wuqiku.Find("Arrow2Panel").gameObject;
        arrow3Panel = wuqiku.Find("Arrow3Panel").gameObject;
        showpanel = wuqiku.Find("ShowPanel").gameObject;
    }

    //初始化
    public void Init()
    {
        // Hides all five panels; this runs from Start and again from TitleSelect before each
        // category opens.
        bowPanel.SetActive(false);
        arrow1Panel.SetActive(false);
        arrow2Panel.SetActive(false);
        arrow3Panel.SetActive(false);
        showpanel.SetActive(false);
    }

    //菜单选择
    public void SelectTitle(string title)
    {
        Animal_AudioManager1.instance.PlayAuio("Button1");
        Open(title);
        // The detail panel is hidden and its data cleared, so an item from a previous category
        // does not linger.
        showpanel.SetActive(false);
        weaponMsg.CloseData();
    }

    private void Open(string title)
    {
        // This only activates a panel and never hides the others, which is why callers run Init
        // first. A title that matches no case opens nothing.
        switch (title)
        {
            case "弓":
                bowPanel.SetActive(true);
                break;
            case "箭头":
                arrow1Panel.SetActive(true);
                break;
            case "箭枝":
                arrow2Panel.SetActive(true);
                break;
            case "箭羽":
                arrow3Panel.SetActive(true);
                break;
        }
    }
    //具体选择
    public void SelectButton(string a, string b)
    {
        // Passes both strings unchanged to WeaponMessage.OpenData before the detail panel becomes
        // visible.
        weaponMsg.OpenData(a, b);
        Animal_AudioManager1.instance.PlayAuio("Button1");
        showpanel.SetActive(true);
    }
}

/*
 * Runs the bow shop panel and its purchase popup. Btn_TransState scales the shop panel in or out.
 * ShowBuyMessage opens the popup for one bow id and loads that bow's info. OnValueChanged keeps
 * the count valid and enables the OK button only when BagCol accepts the total cost. Btn_buyClick
 * spends the coins, adds the bows and closes both windows. ShowBuyMessage must run before the
 * other popup methods, because they read the bow info it loads.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class ShopUI : MonoBehaviour {

    public static ShopUI _instance;

    public GameObject shopUI;
    /// <summary>
    /// isShow is the target state and flips as soon as a tween starts; isRun stays true while a
    /// scale tween plays, and taps during that time are ignored.
    /// </summary>
    bool isShow;
    bool isRun;

    public GameObject btn_ok;
    public GameObject buymesUI;
    public InputField inpFidInfo;
    public Text mtext;

    public int buynum;
    public int buyid;
    Bow_player m_bowinfo;

    void Awake() {
        _instance = this;
    }

    /// <summary>
    /// 商店按钮的状态转换
    /// </summary>
    public void Btn_TransState() {
        if(!isShow) {              //商店显示
            if(!isRun) {
                isShow = true;
                isRun = true;
                shopUI.SetActive(true);
                // Example: one tap opens the shop, and a second tap within the one-second tween
                // does nothing because isRun is still true.
                shopUI.GetComponent<RectTransform>().DOScale(new Vector3(1f, 1f, 1f), 1f).OnComplete(delegate {
                    isRun = false;
                });
            }
        } else {                      //商店关闭
            if(!isRun) {
                isShow = false;
                isRun = true;
                shopUI.GetComponent<RectTransform>().DOScale(new Vector3(0f, 0f, 0f), 1f).OnComplete(delegate {
                    isRun = false;
                    shopUI.SetActive(false);
                });
            }
        }
    }

    /// <summary>
    /// 显示购买信息
    /// </summary>
    /// <param name="_bowid"></param>
    public void ShowBuyMessage(int _bowid, RectTransform _rect) {
        buyid = _bowid;
        m_bowinfo = BowDataCol._instance.GetBowInfo(buyid);
        buymesUI.SetActive(true);
        buymesUI.GetComponent<RectTransform>().position = _rect.position;
        // Resetting the text to "1" makes each popup start at a count of one.
        inpFidInfo.text = "1";
        buymesUI.transform.DOScale(new Vector3(1f, 1f, 1f), .5f).OnComplete(delegate{
            updatebuymessage();
        });
    }
    /// <summary>
    /// 输入框发生改变的时候
    /// </summary>
    public void OnValueChanged() {
        // Empty or "0" text is forced back to "1", so the cost is never zero; int.Parse throws on
        // text that isn't an integer.
        if (inpFidInfo.text == "0" || inpFidInfo.text == string.Empty) {
            inpFidInfo.text = "1";
        }
        buynum = int.Parse(inpFidInfo.text);
        // The total cost is count times bow_Grade, e.g. 3 bows at grade 20 give 60 coins, the same
        // figure shown by updatebuymessage.
        if (BagCol._instance.GetBagCoint(buynum * m_bowinfo.bow_Grade)) {
            btn_ok.GetComponent<Image>().color = Color.white;
            btn_ok.GetComponent<Button>().interactable = true;
        } else {
            btn_ok.GetComponent<Image>().color = Color.black;
            btn_ok.GetComponent<Button>().interactable = false;
        }
        updatebuymessage();
    }
    /// <summary>
    /// 更新文字信息
    /// </summary>
    void updatebuymessage() {
        mtext.text = "请问是否要购买" + buynum + "支 " + buynum * m_bowinfo.bow_Grade + "金币";
    }
    /// <summary>
    /// 点击购买按钮
    /// </summary>
    public void Btn_buyClick() {
        // Only a true result from GetConint adds the bows and closes the windows; otherwise the
        // popup stays open.
        if (BagCol._instance.GetConint(buynum * m_bowinfo.bow_Grade)) {
            BagCol._instance.AddBowNum(buyid, buynum);
            Singleton<UIMywarehouse>._instance.TakeId(12, 1);
            // The callback runs when the popup has shrunk, so the shop panel toggles closed after
            // the popup.
            CloseBuyUI(delegate {
                Btn_TransState();
            });
        }
    }
    /// <summary>
    /// 点击退出按钮
    /// </summary>
    public void Btn_ExitClick() {
        CloseBuyUI(null);
    }
    /// <summary>
    /// 关闭购买窗口
    /// </summary>
    /// <param name="_callback"></param>
    void CloseBuyUI(call_back _callback) {
        buymesUI.transform.DOScale(new Vector3(0f, 0f, 0f), .5f).OnComplete(delegate {
            // The callback runs before the popup is deactivated.
            if (_callback != null) {
                _callback();
            }
            buymesUI.SetActive(false);
        });
    }

    /// <summary>
    /// Callback type for CloseBuyUI, where null means no follow-up action.
    /// </summary>
    delegate void call_back();
}

/*
 * Shop entry for one bow: Start fills its text and image from BowDataCol, and the button passes
 * bowid and this item's RectTransform to ShopUI.ShowBuyMessage.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Text;
public class shopbowitem : MonoBehaviour {
    public int bowid;
    public Image m_imagespr;
    public Text m_textstr;

    public void Btn_Item() {
        ShopUI._instance.ShowBuyMessage(bowid, GetComponent<RectTransform>());
    }


    // Use this for initialization
    void Start () {
        UpdateBowMessageShow();
    }
    /// <summary>
    /// 更新信息显示
    /// </summary>
    public void UpdateBowMessageShow() {
        // bowid must exist in BowDataCol, since the entry's fields are read without a check.
        Bow_player bowinfo = BowDataCol._instance.GetBowInfo(bowid);
        StringBuilder stringBuilder = new StringBuilder();
        // The first line holds the name, speed, damage and the price in red rich text; the
        // description and the extra remarks follow, each joined with spaces.
        stringBuilder.AppendFormat("{0}射速{1}伤害{2}单价<color=red>{3}</color>金币\r\n", bowinfo.bow_Name, bowinfo.bow_Speed, bowinfo.bow_Hurt, bowinfo.bow_Grade);
        string _introduce = string.Empty;
        foreach (var item in bowinfo.introducelist)
        {
            _introduce += item + " ";
        }
        stringBuilder.AppendFormat("{0}\r\n", _introduce);
        string _additionalremark = string.Empty;
        foreach (var item in bowinfo.additionalremark) {
            _additionalremark += item + " ";
        }
        stringBuilder.AppendFormat("{0}", _additionalremark);

        m_textstr.text = stringBuilder.ToString();

        // Resources.Load returns null for a missing sprite, which clears the image.
        m_imagespr.sprite = Resources.Load<Sprite>("BowSprite/"+ bowinfo.bow_SprName);
    }
}

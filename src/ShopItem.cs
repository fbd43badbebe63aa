/*
 * Shop tile that on Start shows the name and sprite of the bow with its id, taken from BowDataCol,
 * and on click asks ArsenalUI to display that bow.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
/// <summary>
/// 弓箭图片加载
/// </summary>
public class ShopItem : MonoBehaviour
{
    public int id;
    public Image mimage;
    public Text bowname;
    // Use this for initialization
    void Start()
    {
        SetID();
    }
    public void SetID()
    {
        Bow_player bowinfo = BowDataCol._instance.GetBowInfo(id);
        // A missing sprite leaves the image as set in the scene.
        Sprite sprite = Resources.Load<Sprite>("BowSprite/" + bowinfo.bow_SprName);
        if (sprite != null)
        {
            mimage.sprite = sprite;
        }
        bowname.text = bowinfo.bow_Name;
    }
    public void OnBtnClick()
    {
        ArsenalUI._instance.SetBowShow(id);
    }
}

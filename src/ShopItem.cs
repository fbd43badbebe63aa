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
        Bow_player bowNumber = BowDataCol._instance.GetBowInfo(id);
        Sprite Blp_Smame = Resources.Load<Sprite>("BowSprite/" + bowNumber.bow_SprName);
        if (Blp_Smame != null)
        {
            mimage.sprite = Blp_Smame;
        }
        bowname.text = bowNumber.bow_Name;
    }
    public void OnBtnClick()
    {
        ArsenalUI._instance.SetBowShow(id);
    }
}

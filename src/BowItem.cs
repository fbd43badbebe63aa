/*
 * Shows one bag arrow slot with its count and sprite; clicking it passes its transform, id and
 * count to BagCol.
 */
using UnityEngine;
using UnityEngine.UI;

public class BowItem : MonoBehaviour {

    public int BowItemId;
    Bow_player bowinfo;
    int bow_num;
    public Text _textnumshow;

    public void SetId(int id,int _num)
    {
        bowinfo = BowDataCol._instance.GetBowInfo(id);
        bow_num = _num;
        BowItemId = id;
        _textnumshow.text = _num.ToString();
        // The sprite comes from Resources/BowSprite and is named by the table's sprite field.
        GetComponent<Image>().sprite = Resources.Load<Sprite>("BowSprite/"+bowinfo.bow_SprName);
    }

    public void Btn_On()
    {
        BagCol._instance.ShowBowItem(transform,BowItemId,bow_num);
    }
}

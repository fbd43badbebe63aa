/*
 * Handles clicks on the armory's labels. Objects whose name contains "Title" switch from the
 * player's canvas to the shop and open that category; all others pick an item through
 * ArsenalManage.
 */
using UnityEngine;
using UnityEngine.UI;

public class TitleSelect : MonoBehaviour
{
    private ArsenalManage arseMain;
    private ArsenMyself arseSelf;
    public GameObject myCanvas;
    public GameObject arsenalCanvas;
    private Text thisName;
    private string thisNameString;
    //1为标题，2为按钮
    private int type;

    void Awake()
    {
        arseMain = GameObject.Find("MSG").GetComponent<ArsenalManage>();
        // Expects the ArsenMyself script two levels up the hierarchy.
        arseSelf = transform.parent.parent.GetComponent<ArsenMyself>();
        if (transform.name.Contains("Title"))
        {
            type = 1;
        }
        else
        {
            type = 2;
        }
        thisName = transform.Find("Text").GetComponent<Text>();
        // This text is captured at Awake and used as the category key. For items, both it and the
        // current label text go to SelectButton.
        thisNameString = thisName.text;
    }

    /// <summary>
    /// OnMouseDown needs a Collider on this object.
    /// </summary>
    void OnMouseDown()
    {
        if (type == 1)
        {
            arseMain.Init();
            arseMain.SelectTitle(thisNameString);
            myCanvas.SetActive(false);
            arsenalCanvas.SetActive(true);
            // Removes the player's models so only the shop's display is left; LastCanvasButton
            // rebuilds them.
            arseSelf.DestroyBow();
        }
        else
        {
            arseMain.SelectButton(thisNameString, thisName.text);
        }
    }

}

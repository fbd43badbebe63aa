/*
 * Handles the armory's UI buttons. Each one plays the click sound and then either loads
 * "SelectScene", forwards buy or use to WeaponMessage, or returns from the shop canvas to the
 * player's canvas.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class ButtonFunction : MonoBehaviour
{
    private WeaponMessage weaponMsg;
    private ArsenMyself arseSelf;
    public GameObject thisCanvas;
    public GameObject myCanvas;
    void Start()
    {
        weaponMsg = transform.Find("wuqiku").Find("ShowPanel").GetComponent<WeaponMessage>();
        arseSelf = GameObject.Find("MyCanvas").GetComponent<ArsenMyself>();
        // Replaces any Inspector value with the object this script sits on.
        thisCanvas = gameObject;
    }

    //按钮功能
    public void BackButton()
    {
        Animal_AudioManager1.instance.PlayAuio("Button1");
        SceneManager.LoadScene("SelectScene");
    }

    public void BuyButton()
    {
        Animal_AudioManager1.instance.PlayAuio("Button1");
        weaponMsg.Buy();
    }

    public void UseButton()
    {
        Animal_AudioManager1.instance.PlayAuio("Button1");
        weaponMsg.Use();
    }

    public void LastCanvasButton()
    {
        Animal_AudioManager1.instance.PlayAuio("Button1");
        thisCanvas.SetActive(false);
        myCanvas.SetActive(true);

        // Destroys the shop's last shown weapon, then ShowBow rebuilds the player's models, which
        // TitleSelect destroyed when the shop opened.
        weaponMsg.DestroyLastWeapon();
        arseSelf.ShowBow();
    }
}

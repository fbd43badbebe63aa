/*
 * Gives the menu images English or Chinese sprites once at startup, chosen by the player's stored
 * Language string. Any other Language value leaves every image as it was set in the editor. The
 * player state instance must already exist when this Start runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class changeimage : MonoBehaviour {
	public Image imagetou1;
	public Image imagetou2;
	public Image imageshezhi;
	public Image imagekashi;
    public Image imageback;

    public Sprite renzheC;
	public Sprite renzheE;

	public Sprite shilianC;
	public Sprite shilianE;

	public Sprite startC;
	public Sprite startE;

	public Sprite shezhiC;
	public Sprite shezhiE;

    public Sprite backC;
    public Sprite backE;

    public Image shilian;
    public Sprite shilianC1;
    public Sprite shilianE1;
    // Use this for initialization
    void Start () {
        // The check uses exact string matching, so a value such as "english" matches neither
        // branch.
        if (ArCher_PlayerState.Instance.Language== "English")
        {
            imagetou1.GetComponent<Image>().sprite = renzheE;
            // The second title image is hidden for English and switched back on in the Chinese
            // branch, so its state always follows the language.
            imagetou2.GetComponent<Image>().enabled = false;
            imageshezhi.GetComponent<Image>().sprite = shezhiE;
            imagekashi.GetComponent<Image>().sprite = startE;
            imageback.GetComponent<Image>().sprite = backE;
            shilian.GetComponent<Image>().sprite = shilianE1;

        }
       else if (ArCher_PlayerState.Instance.Language == "Chinese")
        {
            imagetou1.GetComponent<Image>().sprite = renzheC;
            imagetou2.GetComponent<Image>().enabled = true;
            imagetou2.GetComponent<Image>().sprite = shilianC;
            imageshezhi.GetComponent<Image>().sprite = shezhiC;
            imagekashi.GetComponent<Image>().sprite = startC;
            imageback.GetComponent<Image>().sprite = backC;
            shilian.GetComponent<Image>().sprite = shilianC1;
        }


    }
	
	// Update is called once per frame
	void Update () {
		
	}
}

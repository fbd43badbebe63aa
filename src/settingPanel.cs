/*
 * Localises the settings panel once at startup by giving its four images the English or Chinese
 * sprite that matches the player's Language string.
 */
using UnityEngine;
using UnityEngine.UI;
public class settingPanel : MonoBehaviour {
	public Image yinliang;
	public Image zhendong;
	public Image kai;
	public Image guan;

	public Sprite yinC;
	public Sprite yinE;

	public Sprite zhenC;
	public Sprite zhenE;

	public Sprite kaiC;
	public Sprite kaiE;

	public Sprite guanC;
	public Sprite guanE;

    // Use this for initialization
    void Start () {
        // Only the exact strings English and Chinese are handled; any other value keeps the
        // sprites set in the editor.
        if (ArCher_PlayerState.Instance.Language == "English")
        {
            yinliang.GetComponent<Image>().sprite = yinE;
            zhendong.GetComponent<Image>().sprite = zhenE;
            kai.GetComponent<Image>().sprite = kaiE;
            guan.GetComponent<Image>().sprite = guanE;
        }
        else if (ArCher_PlayerState.Instance.Language == "Chinese")
        {
            yinliang.GetComponent<Image>().sprite = yinC;
            zhendong.GetComponent<Image>().sprite = zhenC;
            kai.GetComponent<Image>().sprite = kaiC;
            guan.GetComponent<Image>().sprite = guanC;
        }

    }
	
	// Update is called once per frame
	void Update () {
		
	}
}

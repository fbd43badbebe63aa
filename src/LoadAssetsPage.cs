/*
 * Shows a download tip on tipText, in Chinese when the player's language is "Chinese" and in
 * English otherwise. Every 0.3 seconds it adds one, two or three trailing dots. BackToMenu frees
 * the loaded resources and then loads the Menu scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadAssetsPage : MonoBehaviour {
    public GameObject tipText;
	// Use this for initialization
	void Start () {
        InvokeRepeating("UpdateText",0,0.3f);
        if(ArCher_PlayerState.Instance.Language== "Chinese")
        {
            tip_str = "小提示：正在从网络上下载所需资源，请耐心等待并保持网络畅通";
        }
        else
        {
            tip_str = "Tip:Download the resources from the Internet. Please keep the network open";
        }
     }
    string tip_str;
    int i = 0;
    void UpdateText( )
    {
        if (i == 0)
        {
            tipText.GetComponent<Text>().text = tip_str + "·";
        }
        else if (i == 1)
        {
            tipText.GetComponent<Text>().text = tip_str + "··";
        }
        else if (i == 2)
        {
            // Setting i to -1 means the i++ below brings it back to 0, so the dots cycle 1, 2, 3,
            // 1.
            i = -1;
            tipText.GetComponent<Text>().text = tip_str + "···";
        }
        i++;
    }

    public void BackToMenu()
    {
        AssetBundle_Resource._instance.DestoryResource();
        MainLoadingScene.LoadAsyncScene("Menu");
    }

}

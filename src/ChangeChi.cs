/*
 * Sets the go and back button labels once at start from ArCher_PlayerState's language; for any
 * language other than English or Chinese, the labels keep their scene text.
 */
using UnityEngine;
using UnityEngine.UI;

public class changeChi : MonoBehaviour
{

    public Text textgo;
    public Text textback;
    public Text textday;


    void Start()
    {
        
        if(ArCher_PlayerState.Instance.Language == "English")
        {
            textgo.text = "Go";
            textback.text = "Back";
        }
        else if(ArCher_PlayerState.Instance.Language == "Chinese")
        {
            textgo.text = "开始";
            textback.text = "返回";
        }
    }


    void Update()
    {
    }
}

using UnityEngine;
using UnityEngine.UI;

public class Test_link : MonoBehaviour {
    Text linkText;
    // Use this for initialization
    void Start () {
        linkText = transform.GetComponent<Text>();
    }
    
    // Update is called once per frame
    void Update () {
        linkText.text = PlayerPrefs.GetInt("Test_Link").ToString();
    }
}

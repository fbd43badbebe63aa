using UnityEngine;
using UnityEngine.UI;

public class Test_link : MonoBehaviour {
    Text tmp;
    // Use this for initialization
    void Start () {
        tmp = transform.GetComponent<Text>();
    }
    
    // Update is called once per frame
    void Update () {
        tmp.text = PlayerPrefs.GetInt("Test_Link").ToString();
    }
}

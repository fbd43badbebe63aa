/*
 * A two-panel intro: one click swaps Panel1 for Panel2, and a click on Panel2 saves Dragon_Times
 * as 1 and loads the main scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Dragon_Teath : MonoBehaviour
{
    GameObject panel1_obj;
    GameObject panel2_obj;
    float time;

    void Start()
    {
        panel1_obj = transform.Find("Panel1").gameObject;
        panel2_obj = transform.Find("Panel2").gameObject;
    }

    void Update()
    {
        time += Time.deltaTime;
        if (Input.GetMouseButtonDown(0))
        {
            LowerNock();
        }
    }

    public void LowerNock()
    {
        // A click less than one second after the last accepted one is ignored, because time resets
        // only when a click is accepted.
        if (time >= 1)
        {
            time = 0;
            if (panel1_obj.active)
            {
                panel1_obj.SetActive(false);
                panel2_obj.SetActive(true);
            }
            else if (panel2_obj.active)
            {
                PlayerPrefs.SetInt("Dragon_Times", 1);
                Singleton<LoadScenes>._instance.LoadMainScenes();
            }
        }
    }
}

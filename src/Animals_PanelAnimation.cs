/*
 * Animates a result panel's two logo images and, for the panel named VictoryPanel, a coin
 * count-up. Start places Log and Log2 above their resting positions at triple scale and tweens Log
 * in at once. It then schedules Last at 0.5 s to bring Log2 in, ScaleLast at 1 s to swell both to
 * 1.4, and ScaleLastLast at 1.2 s to return both to 1 and start the count. Update spins the
 * victory light and raises the count by one per frame until it reaches the target.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class Animals_PanelAnimation : MonoBehaviour
{

    private string panelName;

    //victory
    private Transform victoryLight;
    private Text victoryCoin_text;
    private int victoryCoin_target;

    private int victoryCoin_num;
    private bool isAddCoin;

    //log
    private RectTransform log;
    private Vector3 logPos3;
    private RectTransform log2;
    private Vector3 logPos32;

    // Use this for initialization
    void Start()
    {
        panelName = transform.name;
        if (name == "VictoryPanel")
        {
            victoryLight = transform.Find("BG").Find("Light");
            victoryCoin_text= transform.Find("CoinText").GetComponent<Text>();
            // The coin reward is read from the text the panel was shown with, so that text must
            // hold a plain integer before Start runs.
            victoryCoin_target = int.Parse(victoryCoin_text.text);
            victoryCoin_text.text= "+0";
            victoryCoin_num = 0;

        }
        log = transform.Find("Log").GetComponent<RectTransform>();
        logPos3 = log.position;
        // Both logos start at y 355 and three times their size, then tween back to the saved
        // position and a scale of 1.
        log.position = new Vector2(logPos3.x, 355);
        log.localScale = new Vector3(3, 3, 3);
        iTween.MoveTo(log.gameObject, iTween.Hash("position", logPos3, "easetype", iTween.EaseType.easeInCubic, "time", 0.6f));
        iTween.ScaleTo(log.gameObject, iTween.Hash("scale", new Vector3(1, 1, 1), "easetype", iTween.EaseType.easeInCubic, "time", 0.6f));

        log2 = transform.Find("Log2").GetComponent<RectTransform>();
        log2.gameObject.SetActive(false);
        logPos32= log2.position;
        log2.position = new Vector2(logPos32.x, 355);
        log2.localScale = new Vector3(3, 3, 3);
   
        Invoke("Last",0.5f);
        Invoke("ScaleLast", 1f);
        Invoke("ScaleLastLast", 1.2f);

    }

    private void Update()
    {
        if (name == "VictoryPanel")
        {
            victoryLight.Rotate(Vector3.forward * 15 * Time.deltaTime);

            if (isAddCoin)
            {
                // One coin per frame, so a target of 60 takes 60 frames to count up.
                if (victoryCoin_num < victoryCoin_target)
                {
                    victoryCoin_num++;
                    victoryCoin_text.text = "+" + victoryCoin_num;
                }
                else
                {
                    victoryCoin_text.text = "+" + victoryCoin_target;
                }
            }
        }
    }

    void Last()
    {
        log2.gameObject.SetActive(true);

        iTween.MoveTo(log2.gameObject, iTween.Hash("position", logPos32, "easetype", iTween.EaseType.easeInOutExpo, "time", 0.6f));
        iTween.ScaleTo(log2.gameObject, iTween.Hash("scale", new Vector3(1, 1, 1), "easetype", iTween.EaseType.easeInOutExpo, "time", 0.6f));

    }

    void ScaleLast()
    {
        iTween.ScaleTo(log.gameObject, iTween.Hash("scale", new Vector3(1.4f, 1.4f, 1.4f), "easetype", "linear", "time", 0.3f));
        iTween.ScaleTo(log2.gameObject, iTween.Hash("scale", new Vector3(1.4f, 1.4f, 1.4f), "easetype", "linear", "time", 0.3f));

    }

    void ScaleLastLast()
    {
        iTween.ScaleTo(log.gameObject, iTween.Hash("scale", new Vector3(1, 1, 1), "easetype", iTween.EaseType.easeInOutExpo, "time", 0.3f));
        iTween.ScaleTo(log2.gameObject, iTween.Hash("scale", new Vector3(1, 1, 1), "easetype", iTween.EaseType.easeInOutExpo, "time", 0.3f));

        // The flag is set before the null check, but Update only reads it for VictoryPanel.
        isAddCoin = true;

        if (victoryCoin_text == null)
            return;

        // This is integer division: a target of 90 shakes for 3 seconds, 20 gives 0 and is raised
        // to 1, and 150 gives 5 and is cut to 3.5.
        float shakeTime = victoryCoin_target / 30;
        shakeTime = Mathf.Clamp(shakeTime, 1, 3.5f);

        iTween.ShakePosition(victoryCoin_text.gameObject, new Vector3(10f, 0f, 0f), shakeTime);

        victoryCoin_num = 0;
        victoryCoin_text.text = "+0";
        if (name == "VictoryPanel")
        {
            Animal_AudioManager2.instance.PlayAuio("Coin");
        }
    }
}

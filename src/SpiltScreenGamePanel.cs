/*
 * Gives split-screen mode a slider for PupliDis and destroys itself when split screen is off.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpiltScreenGamePanel : MonoBehaviour
{
    [SerializeField]
    Slider pupliDisSlider;

    void Start()
    {
        if (!SpiltScreenController.NeedSpiltScreen)
        {
            Destroy(gameObject);
        }
        else
        {
            pupliDisSlider.value = SpiltScreenController.PupliDis;
            pupliDisSlider.maxValue = SpiltScreenController.PupliMaxDis;
            // The listener is added only after value and maxValue are set, so this setup never
            // writes back to PlayerPrefs; setting maxValue also clamps the value to at most
            // PupliMaxDis.
            pupliDisSlider.onValueChanged.AddListener(OnValueChanged);

            var obj = new GameObject("SpiltScreenTouch");
            var touch = obj.AddComponent<SpiltScreenTouch>();
            // UpAction shows this panel and DownAction hides it, and both are handed to a new
            // SpiltScreenTouch through Init.
            touch.Init(UpAction, DownAction);
        }
    }

    void OnValueChanged(float value)
    {
        SpiltScreenController.PupliDis = value;
    }

    void UpAction()
    {
        gameObject.SetActive(true);
    }
    void DownAction()
    {
        gameObject.SetActive(false);
    }
}

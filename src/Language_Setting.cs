/*
 * Attached to each language option, whose GameObject name must equal one of the ArCher_PlayerState
 * language strings. On start it marks the current choice by moving the sibling Select_image next
 * to it. A click stores the new language and reloads the Menu through the loading scene, so the
 * language scripts run their Awake again.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
public class Language_Setting : MonoBehaviour
{

    private string textName;
    private Button btn;
    
    void Start()
    {
        textName = transform.name;
        if (ArCher_PlayerState.Instance.Language != textName)
        {
            transform.GetComponent<Text>().color = new Color(255, 255, 255);
        }
        else
        {
            //浮标移动到选中的文字处
            transform.parent.Find("Select_image").GetComponent<RectTransform>().localPosition = transform.GetComponent<RectTransform>().localPosition + new Vector3(30, -32, 0);

        }
        btn = transform.GetComponent<Button>();

        btn.onClick.AddListener(Load);
    }
    void Load()
    {
        // A GameObject named ButtonBGM with an AudioSource must exist in the scene for the click
        // sound.
        GameObject.Find("ButtonBGM").GetComponent<AudioSource>().Play();

        if (ArCher_PlayerState.Instance.Language != textName)
        {
            ArCher_PlayerState.Instance.Language = textName;

            // Setting the flag to 1 makes InitInfo read LanguageStateNun on later launches instead
            // of picking from the system language.
            PlayerPrefs.SetInt("ArcherLanguageIsfirst", 1);
            PlayerPrefs.SetString("LanguageStateNun", ArCher_PlayerState.Instance.Language);
            MainLoadingScene.LoadAsyncScene("Menu");
        }

    }
}

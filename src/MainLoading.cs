/*
 * Runs in the loading scene. It animates a Loading label while a coroutine waits two seconds, then
 * loads the scene named in MainLoadingScene.LoadName in the background.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class MainLoading : MonoBehaviour
{
    //Loading 有3个贞
    private string[] loadingT = { "Loading.", "Loading..", "Loading..." };
    //计算用于显示的0～2贞
    private int textCount;
    //计时
    private float textTimer;

    //文字内容
    public Text loading_text;
    //异步加载场景
    AsyncOperation async;
    // Use this for initialization
    void Start()
    {
        textCount = 0;
        textTimer = 0;
        StartCoroutine(LoadScene());
    }

    // Update is called once per frame
    void Update()
    {
        textTimer += Time.deltaTime;

        //如果0.8秒了进行显示
        if (textTimer >= 0.8f)
        {
            textTimer = 0;
            loading_text.text = loadingT[textCount];
            textCount = (textCount + 1) % 3;
        }
    }

    //异步加载场景
    IEnumerator LoadScene()
    {
        //让LOADING慢点吧。这样可以展现loading画面 防止一会就跳过去了  纯属多余代码
        yield return new WaitForSeconds(2);
        async = SceneManager.LoadSceneAsync(MainLoadingScene.LoadName);
        // Yielding the operation resumes only once the load finishes. The loaded scene then
        // replaces this one.
        yield return async;
    }
}

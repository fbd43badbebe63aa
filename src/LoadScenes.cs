/*
 * Shows a loading overlay and starts an asynchronous load of MainScenes through MainLoadingScene,
 * filling a progress image.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/*
 * 加载场景时显示加载进度条
 */
public class LoadScenes : Singleton<LoadScenes>
{
    public Image loadbar;

    public GameObject show;
    // Use this for initialization
    void Start()
    {
        // Kept across scene loads so the overlay survives the switch it announces.
        DontDestroyOnLoad(gameObject);
    }
    public void LoadMainScenes()
    {
        show.SetActive(true);
        StartCoroutine(StartLoading());
    }

    IEnumerator StartLoading()
    {
        float progress = 0;
        MainLoadingScene.LoadAsyncScene("MainScenes");
        while (progress < 100)
        {
            progress++;
            loadbar.fillAmount = progress * 0.01f;
        }

        yield return new WaitForEndOfFrame();

    }
}

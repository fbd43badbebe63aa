/*
 * Switches scenes through a loading screen. LoadAsyncScene opens a loading scene and stores the
 * real target in the static LoadName, which MainLoading reads when it starts. In RenveVik mode a
 * different loading scene is used, and a Menu request goes to RenveVik_Main instead.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainLoadingScene  {

    /// <summary>
    /// 加载的场景的名字
    /// </summary>
    static string loadName;

    /// <summary>
    /// tips内容
    /// </summary>
    string tips;
    public static string LoadName
    {
        get
        {
            return loadName;
        }
        set
        {
            loadName = value;
        }

    }


    /// <summary>
    /// 异步加载
    /// </summary>
    /// <param name="nextScene"></param>
    public static void LoadAsyncScene(string nextScene)
    {

        //异步加载 具体看怎么用。
        if(ArCher_PlayerState.Instance._isRenveVik)
        {
            if (nextScene == "Menu")
            {
                nextScene = "RenveVik_Main";
            }
            SceneManager.LoadScene("RenveVik_LoadingScene");
        }

        else
        {
            SceneManager.LoadScene("MainLoadingScene");
        }
        Debug.Log("Loading Scene");
        // Setting the name after LoadScene still works, because Unity completes LoadScene on the
        // next frame, before the loading scene's Start runs.
        loadName = nextScene;
    }
}

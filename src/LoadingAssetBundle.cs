/*
 * Runs the loading screen: Start sets the title sprite by language, and on first entry creates the
 * persistent holder, initialises the bundle manager, reads the game's config and loads each listed
 * prefab into the holder. While isGo is set, Update advances a simulated bar. When loading ends,
 * Start fills the bar, removes the manager object, then waits for the next button or opens
 * next_SceneName directly.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;
using AssetBundles;
using System.Xml.Serialization;

public class LoadingAssetBundle : MonoBehaviour
{
    public Sprite nameE;
    public Sprite nameC;
    public Image image;
    public AssetBundleGameName gameName;

    public string next_SceneName;//下一个界面名称
    public const string AssetBundlesOutputPath = "/AssetBundles/";

    public GameObject resource_MSG;
    public GameObject notNetwork_obj;

    public Image loading_image;//进度条
    public Text loading_text;//加载百分比
    public Button next_button;//下一个界面按钮

    private bool isGo = false;
    /// <summary>
    /// Set only at the end of Start, once the bar is full and the next step is armed.
    /// </summary>
    public bool isOff = false;
    private float progress = 0;
    private int iNum;
    public AssetBundleData[] loadAsset;
    // Use this for initialization
    IEnumerator Start()
    {
        if (ArCher_PlayerState.Instance.Language == "English")
        {
            image.GetComponent<Image>().sprite = nameE;
        }
        else if (ArCher_PlayerState.Instance.Language == "Chinese")
        {
            image.GetComponent<Image>().sprite = nameC;
        }
        // The holder survives scene loads, so loading runs only while no holder exists; otherwise
        // the bar jumps straight to full.
        if (AssetBundle_Resource._instance == null)
        {
            GameObject res_obj = Instantiate(resource_MSG, Vector3.zero, Quaternion.identity);
            res_obj.name = "ResourceMSG";
            DontDestroyOnLoad(res_obj);
            yield return StartCoroutine(Initialize());

            // The simulated bar starts only after the manager is ready.
            isGo = true;

            TextAsset infoTxt = Resources.Load("AssetBundleConfig/" + gameName.ToString() + "_Data") as TextAsset;
            string all = infoTxt.ToString();
            // Fields are split on ';' or newline: field 0 is the entry count, and entry i reads
            // fields 3i+1 as bundle name and 3i+2 as asset name; with a count of 2, entries use
            // fields 1,2 and 4,5, and fields 3 and 6 are never read.
            string[] alls = all.Split(new char[] { ';', '\n' });

            Debug.Log(alls.Length);

            for (int k = 0; k < alls.Length; k++)
            {
                Debug.Log(alls[k]);
            }

            loadAsset = new AssetBundleData[int.Parse(alls[0])];


            for (iNum = 0; iNum < loadAsset.Length; iNum++)
            {

                loadAsset[iNum].assetBundleName = alls[(iNum) * 3 + 1];
                loadAsset[iNum].assetName = alls[(iNum) * 3 + 2];

                // Each load is awaited before the next starts, so prefabs are added in config
                // order.
                yield return StartCoroutine(InstantiateGameObjectAsync(loadAsset[iNum].assetBundleName, loadAsset[iNum].assetName));
            }
        }
        isGo = false;
        if (GameObject.Find("AssetBundleManager") != null)
        {
            Destroy(GameObject.Find("AssetBundleManager"));
        }
        loading_image.fillAmount = 1f;
        if (loading_text != null)
        {
            loading_text.text = "100%";
        }
        if (next_button != null)
        {
            next_button.gameObject.SetActive(true);
            next_button.onClick.AddListener(LoadNextScene);
        }
        else
        {
            LoadNextScene();
        }
        isOff = true;
    }

    void Update()
    {
        // Does nothing before loading starts, after it ends, or once progress reaches 1.
        if (!isGo || progress >= 1)
            return;

        // From 0 it takes about 200 frames at 0.002 to pass 0.4, then about 500 more at 0.001 to
        // pass 0.9, after which progress stops growing until Start fills the bar.
        if (progress <= 0.4f)
        {
            progress += 0.002f; 
        }
        else if (progress <= 0.9f)
        {
            progress += 0.001f; 
        }
        loading_image.fillAmount = progress;
        if (loading_text != null)
        {
            loading_text.text = (int)(progress * 100) + "%";
        }
    }

    protected IEnumerator Initialize()
    {
        // Initialize AssetBundleManifest which loads the AssetBundleManifest object.
        InitializeSourceURL();

        var request = AssetBundleManager.Initialize();
        if (request != null)
            yield return StartCoroutine(request);

        request = null;
    }
    //初始化AssetBundle沙盒地址
    private void InitializeSourceURL()
    {
        Debug.Log("--- Application.dataPath: " + Application.dataPath);
        AssetBundleManager.SetSourceAssetBundleURL(Application.dataPath + "/");
    }

    // Load a prefab from its asset bundle and register it in the resource pool.
    protected IEnumerator InstantiateGameObjectAsync(string assetBundleName, string assetName)
    {
        // This is simply to get the elapsed time for this phase of AssetLoading.
        float startTime = Time.realtimeSinceStartup;

        // Load asset from assetBundle.
        AssetBundleLoadAssetOperation request = AssetBundleManager.LoadAssetAsync(assetBundleName, assetName, typeof(GameObject));
        // A null operation ends this item without adding anything, and Start moves on to the next
        // entry.
        if (request == null)
            yield break;
        yield return StartCoroutine(request);

        // Get the asset.
        GameObject prefab = request.GetAsset<GameObject>();
		// The asset name becomes the key that FindPrefabs looks up.
		if (prefab != null)
		{
			AssetBundle_Resource._instance.AddPrefabs (prefab, assetName);
		}
        request = null;

        float elapsedTime = Time.realtimeSinceStartup - startTime;
        Debug.Log(assetName + (prefab == null ? " was not" : " was") + " loaded successfully in " + elapsedTime + " seconds");
    }

    // Load the next scene by name.
    private void LoadNextScene()
    {
		SceneManager.LoadScene (next_SceneName);
    }
}

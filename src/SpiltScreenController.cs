/*
 * Keeps one scene-wide instance that applies the static NeedSpiltScreen flag. When the flag is
 * set, it shows the split-only objects, dims the game canvases and lays each left/right camera
 * pair side by side. When it is clear, it gives the left camera the full screen and hides the
 * right one. PupliDis is static and saved in PlayerPrefs: Awake loads it before Start applies all
 * three settings, and every later assignment saves it and lays the cameras out again.
 */
using UnityEngine;

public class SpiltScreenController : MonoBehaviour
{
    static SpiltScreenController instance = null;
    static public SpiltScreenController Instance
    {
        get
        {
            // Logs an error but still returns null when no instance has woken yet, so callers must
            // check the result.
            if (instance == null)
            {
                Debug.LogError("SplitScreenController instance = null");
            }
            return instance;
        }
    }

    [System.Serializable]
    class VRCameraObject
    {
        public Camera leftCamera;
        public Camera rightCamera;
    }

    [SerializeField]
    VRCameraObject[] VRCameras;

    [SerializeField]
    GameObject[] needActiveWhenSplitScreen;

    [SerializeField]
    CanvasGroup[] gameCanvases;

    static public bool NeedSpiltScreen = false;

    //---------parameter------
    public const string PlayerPrefs_PupliDis = "ARCher_PupliDis";

    public const float PupliMaxDis = 0.5f;

    public const float GameCanvasSpiltAlpha = 0.5f;

    public const float GameCanvasNormalAlpha = 1;

    static float pupliDis;

    static public float PupliDis
    {
        get
        {
            return pupliDis;
        }
        set
        {
            pupliDis = value;
            PlayerPrefs.SetFloat(PlayerPrefs_PupliDis, pupliDis);
            Debug.Log("正在设置瞳距 " + value);
            if (instance != null)
            {
                instance.UpdatePupliDis();
            }
        }
    }

    private void Awake()
    {
        instance = this;

        // Without a saved key, pupliDis stays at its default of zero, so the two halves meet
        // exactly at the middle.
        if (PlayerPrefs.HasKey(PlayerPrefs_PupliDis))
        {
            pupliDis = PlayerPrefs.GetFloat(PlayerPrefs_PupliDis);
        }
    }

    void Start()
    {
        SetSplitScreenObjectActive();

        SetCanvasAlpha();

        UpdatePupliDis();
    }

    public void SetSplitScreenObjectActive()
    {
        foreach (var one in needActiveWhenSplitScreen)
        {
            one.SetActive(NeedSpiltScreen);
        }
    }

    public void SetCanvasAlpha()
    {
        foreach (var one in gameCanvases)
        {
            one.alpha = NeedSpiltScreen ? GameCanvasSpiltAlpha : GameCanvasNormalAlpha;
        }
    }

    public void UpdatePupliDis()
    {
        if (NeedSpiltScreen)
        {
            foreach (var one in VRCameras)
            {
                // Both views narrow by pupliDis and the right one starts pupliDis past the middle,
                // leaving a gap of twice that value; with 0.1, left spans 0 to 0.4 and right 0.6
                // to 1.0.
                one.leftCamera.rect = new Rect(0, 0, PupliMaxDis - pupliDis, 1);
                one.rightCamera.rect = new Rect(PupliMaxDis + pupliDis, 0, PupliMaxDis - pupliDis, 1);
            }
        }
        else
        {
            foreach (var one in VRCameras)
            {
                one.leftCamera.rect = new Rect(0, 0, 1, 1);
                one.rightCamera.gameObject.SetActive(false);
            }
        }
    }
}

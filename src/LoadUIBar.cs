/*
 * Reload bar. LoadShow sets a duration and start text and shows the bar. Update then fills it over
 * that many seconds, switches to the end text, fades the fill to blue over one second and finally
 * hides the object.
 */
using UnityEngine;
using UnityEngine.UI;

using DG.Tweening;

/// <summary>
/// 换弹条
/// </summary>
public class LoadUIBar : MonoBehaviour
{
    public Image loadShow;
    public Text strSHow;
    private string endStr;
    private float timer;
    private float timeCd;
    private bool isLoad;
    public static LoadUIBar _instance;
    public GameObject _go;
    void Awake()
    {
        _instance = this;
    }
    void Start()
    {
        // Starts a 10 second reload as soon as the object begins.
        LoadShow("换弹中", "换弹完毕", 10);
    }
    void Update()
    {
        if (isLoad)
        {
            timer += Time.deltaTime;
            // Equals timer / timeCd: with timeCd 10 and timer 5, 5 / 0.1 * 0.01 gives 0.5.
            loadShow.fillAmount = timer / (timeCd / 100) * 0.01f;
            if (timer >= timeCd)
            {
                timer = 0;
                isLoad = false;
                strSHow.text = endStr;
                loadShow.DOColor(Color.blue, 1.0f).OnComplete(() =>
                {
                    loadShow.color = Color.white;
                    _go.SetActive(false);
                });
            }
        }
    }
    public void LoadShow(string startstr, string endstr, float max)
    {
        timeCd = max;
        isLoad = true;
        strSHow.text = startstr;
        endStr = endstr;
        _go.SetActive(true);
    }
}

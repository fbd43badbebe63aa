/*
 * Shows an enemy's health bar with name, state and extra text for headtimecd seconds after the
 * last call to ShowHP. It also shows a death marker for deathhandcd seconds. Update counts down
 * both timers on its own.
 */
using UnityEngine;
using UnityEngine.UI;

public class HPbarShow : MonoBehaviour
{
    public static HPbarShow _instance;
    public float headtimecd;
    public float headtimer;
    public Image HpbarShow;
    public Text textShow;
    private bool isShow;

    public GameObject deathShow;
    private bool isdeathShow;

    public float deathhandcd;
    public float deathhandtimer;

    public Text nameshow;
    public Text stateshow;
    public Text zchruntshow;

    private void Awake()
    {
        _instance = this;
    }

    public void ShowHP(float maxhp,float remhp,string mname, string statesh,string zchrunt)
    {
        nameshow.gameObject.SetActive(true);
        stateshow.gameObject.SetActive(true);
        zchruntshow.gameObject.SetActive(true);

        nameshow.text = mname;
        stateshow.text = statesh;
        zchruntshow.text = zchrunt;
       
        // Resetting headtimer makes each new hit restart the full display time.
        isShow = true;
        HpbarShow.transform.parent.gameObject.SetActive(true);
        headtimer = 0;
        // This works out to remhp / maxhp: 30 of 120 fills 0.25.
        HpbarShow.fillAmount = remhp / (maxhp/ 100) * 0.01f;
        textShow.text = string.Empty;
        // The label puts the maximum first and clamps negative remaining health to 0.
        textShow.text = maxhp + "/" + (remhp<0?0:remhp).ToString();
    }

    public void ShowDeth()
    {
        // The death timer is not reset here, so calling ShowDeth again while the marker shows does
        // not lengthen its time.
        isdeathShow = true;
        deathShow.SetActive(true);
    }

    private void Update()
    {
        if (isShow)
        {
            headtimer += Time.deltaTime;
            if (headtimer >= headtimecd)
            {
                headtimer = 0;
                isShow = false;
                // Hides the first child of this object and the three text labels together when the
                // time runs out.
                transform.GetChild(0).gameObject.SetActive(false);
                nameshow.gameObject.SetActive(false);
                stateshow.gameObject.SetActive(false);
                zchruntshow.gameObject.SetActive(false);
            }
        }
        if (isdeathShow)
        {
            deathhandtimer += Time.deltaTime;
            if (deathhandtimer >= deathhandcd)
            {
                deathhandtimer = 0;
                isdeathShow = false;
                deathShow.SetActive(false);
            }
        }
    }
}

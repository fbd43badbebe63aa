/*
 * Handles drawing the bow. A left press shows the anger gauge and spawns an arrow at RayPoint, but
 * only when logged in and not already drawing or cooling down; release plays the Shoot animation.
 * Anger rises every frame and is sent to GongUpdateData while drawing. Launch resets it and starts
 * the cooldown that GongjianCD counts down.
 */
using UnityEngine;
using UnityEngine.UI;

public class FightCol : MonoBehaviour {

    GongUpdateData _gongUpdate;

    public Image m_cdS;  //CD时间读取进程
    public Image zxDs;//规划提醒器
    Animation m_animation;
    public Transform RayPoint;//射线的起始点
    GameObject gongjianCons;
    public GameObject gongjinaPafbs;
    bool isLaGong = false;//是否在发射
    bool isCdAtck = false;//是否处于攻击CD中
    public float AttackCdtimer = 0;
    float AttackCdTime = 1;//攻击CD时间
    public float anger = 1;
    public float angerMax = 10;
	void Start () {
        _gongUpdate = GetComponent<GongUpdateData>();
        m_animation = GetComponent<Animation>();
    }
	// Update is called once per frame
	void Update () {

        if(Input.GetMouseButtonDown(0)==true&&ArCher_PlayerState.Instance._isLog==true&&isLaGong==false&&isCdAtck ==false)
        {
            Anger._instance.ShowAnger();
            InitGongJian();
            isLaGong = true;
        }
        // isLaGong is not cleared on release; only the end of the cooldown clears it, so a new
        // draw has to wait for the cooldown.
        if (Input.GetMouseButtonUp(0) == true && ArCher_PlayerState.Instance._isLog == true && isLaGong == true && isCdAtck == false)
        {
            Anger._instance.CloseAngerShow();
            m_animation.Stop();
            m_animation.CrossFade("Shoot");
            m_animation.Play();
        }
        Anjer();
        GongjianCD();
	}

    //怒气不断上涨
    void Anjer()
    {
        anger += Time.deltaTime;
        // Anger grows by 1 per second and stays within 0 to 10.
        anger = Mathf.Clamp(anger,0,10);
        if (isLaGong)
        {
            GongUpdateData._instance.UpdatGongData(anger,angerMax);
        }
        
    }

    //弓箭CD
    void GongjianCD()
    {
        if(isCdAtck)
        {
            AttackCdtimer += Time.deltaTime;
            // The fill works out to AttackCdtimer/AttackCdTime, so 0.25 seconds of a 1-second
            // cooldown fills a quarter.
            m_cdS.fillAmount = (AttackCdtimer/(AttackCdTime/100))*0.01f;
            if (AttackCdtimer >= AttackCdTime)
            {
                AttackCdtimer = 0;
                isLaGong = false;
                isCdAtck = false;
            }
        }
       

    }

    //发射
    void Launch()
    {

        anger = 1;
        isCdAtck = true;
    }

    void InitGongJian()
    {
        gongjianCons = Instantiate(gongjinaPafbs);
        gongjianCons.transform.SetParent(RayPoint);
        gongjianCons.transform.localPosition = Vector3.zero;
        gongjianCons.transform.localRotation = Quaternion.identity;
        gongjianCons.transform.localScale = Vector3.one;
    }

}

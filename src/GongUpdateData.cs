/*
 * Maps a current/maximum value pair to a percentage, then moves one transform left along x and
 * turns a set of transforms about z in step with it. Start must run before UpdatGongData because
 * it computes the per-percent steps and the angle factor. Holding A feeds a small rising value
 * with a maximum of 10.
 */
using UnityEngine;

public class GongUpdateData : MonoBehaviour
{
    public static GongUpdateData _instance;
    /// <summary>
    /// 公Ｘ
    /// </summary>
    public Transform gX;
    /// <summary>
    /// 公转
    /// </summary>
    public Transform[] gW;
    /// <summary>
    /// 最大公攻
    /// </summary>
    public float maxGrotx;
    /// <summary>
    /// 公X最大值
    /// </summary>
    public float gmaxNum;
    /// <summary>
    /// 公X默认为
    /// </summary>
    public float gxnum;
    /// <summary>
    /// 公转角度默认值
    /// </summary>
   public float gwnum ;
    /// <summary>
    /// 角度与位置随数公式
    /// </summary>
    public float difference ;

    private float gx1num;
    private float gw1num;
    
    private float testValue;
    private float testMax=10;
    private void Awake()
    {
        _instance = this;
    }

    private void Start()
    {
        // gx1num and gw1num are the distance and the angle for one percent.
        gx1num = gmaxNum / 100;
        gw1num = maxGrotx / 100;
        // With gmaxNum 2, maxGrotx 60, gxnum 1 and gwnum 30, the steps are 0.02 and 0.6, so
        // difference = (30 / 0.6) / (1 / 0.02) = 50 / 50 = 1.
        difference = (gwnum / gw1num )/ (gxnum/gx1num);
        
    }

    /// <summary>
    /// 更新公的数据
    /// </summary>
    /// <param name="revalue">当前值</param>
    /// <param name="maxvalue">最大值</param>
    public void UpdatGongData(float revalue,float maxvalue)
    {
        if (gX.localPosition.x >= gmaxNum)
        {
            return;
        }
        // Values under one percent of the maximum leave the transforms as they are.
        if (revalue < (maxvalue / 100))
        {
            //f不更新
            return;
        }
        // percent is the percentage of the maximum: revalue 5 with maxvalue 10 gives 50, so x becomes
        // -50 * 0.02 = -1 and z becomes -(0.6 * 1 * 50) = -30 with the numbers above.
        float percent =revalue/(maxvalue/100);
        gX.localPosition =new Vector3(-1*(percent * gx1num),0,0);

        foreach (Transform t in gW)
        {
            // Only z changes; x and y keep their current angles.
            t.localEulerAngles = new Vector3(t.localEulerAngles.x, t.localEulerAngles.y, -1 * (gw1num *difference* percent));
        }
        
       
    }

    private void Update()
    {
        Debug.Log(gX.localPosition);
        if (Input.GetKey(KeyCode.A))
        {
            testValue += Time.deltaTime;
            UpdatGongData(testValue, testMax);
        }

        if (Input.GetKeyUp(KeyCode.A))
        {
            testValue = 0;
        }
    }
}

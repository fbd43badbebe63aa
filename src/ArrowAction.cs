/*
 * Moves an arrow by hand on each physics step. Its starting velocity comes from its pitch, its yaw
 * and the Power set by InitInfo. A downward speed grows with flight time, the arrow pitches as it
 * flies, and an optional wind yaw offset bends its path. After 4 seconds it calls
 * ArrowCollion.DetelComponent.
 */
using UnityEngine;

/// <summary>
/// 箭运动
/// </summary>
public class ArrowAction : MonoBehaviour
{
    public float Gravity = -8.8f;
    private Transform m_tran;
    private float Power;
    private float damage;
    private float precision;

    private float Angle;

    private Vector3 MoveSpeed;
    private Vector3 GritySpeed = Vector3.zero;

    private float dTime;
    private float rotatrX;

    private int windPower;

    // Use this for initialization
    void Start()
    {
        m_tran = transform;
        //保证箭的初始方向正确
        Angle = m_tran.eulerAngles.x;
        // InitInfo must run before Start because Power is read here; with a Power of 0 the arrow
        // only falls.
        MoveSpeed = Quaternion.Euler(new Vector3(Angle, m_tran.eulerAngles.y, 0)) * Vector3.forward * Power;

        windPower= GameObject.Find("UICanvas").GetComponent<GameUI>().GetWindPower();
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        // Vertical speed grows linearly with elapsed time: with Gravity at -8.8, it is -4.4 after
        // 0.5 s.
        GritySpeed.y = Gravity * (dTime += Time.fixedDeltaTime);
        m_tran.position += (MoveSpeed + GritySpeed) * Time.fixedDeltaTime;

        //根据箭角度旋转
        rotatrX = Mathf.Atan(m_tran.position.y / m_tran.position.z) * Mathf.Rad2Deg;
        rotatrX = Mathf.Abs(rotatrX);
        m_tran.Rotate(Vector3.right * rotatrX * Time.fixedDeltaTime);

        //风
        if (windPower != 0)
        {
            // Wind adds windPower degrees to the current yaw when MoveSpeed is rebuilt, and the
            // launch pitch Angle is kept.
            float windYaw = windPower + m_tran.localEulerAngles.y;
            Vector3 windEuler = new Vector3(m_tran.localEulerAngles.x, windYaw, m_tran.localEulerAngles.z);
            MoveSpeed = Quaternion.Euler(new Vector3(Angle, windEuler.y, 0)) * Vector3.forward * Power;
        }

        if (dTime >= 4)//自毁
            m_tran.GetComponent<ArrowCollion>().DetelComponent();
    }
    public void InitInfo(float power,float damage,float precisio)
    {
        Power = power;
        this.damage = damage;
        this.precision = precisio;
    }

    public float GetDamage()
    {
        return damage;
    }
}

/*
 * Flies an arrow by hand rather than by physics: Start turns the arrow's starting pitch and yaw
 * into a launch velocity scaled by Power, each fixed step adds a downward speed that grows with
 * flight time, and the arrow tilts nose down as it goes.
 */
using UnityEngine;

public class DeadAwake_ArrowAction : MonoBehaviour
{
    private Transform m_tran;
    private float Power;        //射击力度
    private float damage;       //箭的伤害

    public float Gravity = -8.8f;

    private float Angle;        //抛射的角度
    private Vector3 MoveSpeed;
    private Vector3 GritySpeed = Vector3.zero;
    private float dTime;
    private float rotatrX;
    private float shootDistance;    //抛射距离

    void Start()
    {
        m_tran = transform;
        Angle = m_tran.eulerAngles.x;
        // InitInfo has to run before Start; otherwise Power is still zero and the arrow only drops
        // straight down.
        MoveSpeed = (Quaternion.Euler(new Vector3(Angle, m_tran.eulerAngles.y, 0)) * Vector3.forward) * Power;
    }

    void FixedUpdate()
    {
        // The gravity speed is Gravity times total flight time, so at 0.5 s it is -4.4 per second.
        GritySpeed.y = Gravity * (dTime += Time.fixedDeltaTime);
        m_tran.position += (MoveSpeed + GritySpeed) * Time.fixedDeltaTime;
        shootDistance += Power * Time.fixedDeltaTime;  //抛射距离

        rotatrX = Mathf.Atan(m_tran.position.y/m_tran.position.z) * Mathf.Rad2Deg;
        rotatrX= Mathf.Abs(rotatrX);
        m_tran.Rotate(Vector3.right * rotatrX * Time.fixedDeltaTime);
    }

    //赋值力度和伤害
    public void InitInfo(float shootPower,float arrowDamage)
    {
        Power = shootPower;
        damage = arrowDamage;
    }

    public float GetDamage()
    {
        return damage;
    }
}

/*
 * Arrow that carries the player. While it flies, a LineRenderer on its first child keeps a line
 * from the arrow back to show_line. When its trigger meets an object named Platform, it stops and
 * passes itself and the platform to LostJungle_PlayerController.FlyToPlatform. An arrow that has
 * not reached a platform blows up once it is more than 25 units from the player.
 */
using UnityEngine;

public class LostJungle_ArrowFly : LostJungle_Arrow
{
	public GameObject m_bowRopePoint;               // 弓弦.
	public GameObject m_player;
	private LineRenderer line;

	private bool m_reached;


	protected override void Awake()
	{
        base.Awake();
        m_reached = false;
	}

    void Start()
	{
		m_bowRopePoint = GameObject.Find ("show_line");
		m_player = GameObject.Find ("player");
        line = transform.GetChild(0).GetComponent<LineRenderer>();
	}

	protected override void Update()
	{
        base.Update();
        //出手后让弓弦连起来
        line.SetPosition(0, gameObject.transform.position);
        line.SetPosition(1, m_bowRopePoint.transform.position);
        //距离玩家超过25时距对着的平台远的箭应该是没命中的就不要放在那了，不然可能挡边输出什么的
        if (!m_reached && Vector3.Distance(m_player.transform.position, this.transform.position) > 25f)
        {
			Debug.Log ("未命中 platform，超出距离自动销毁。");
			var blast =  Instantiate(Resources.Load("TheLostJungle/boom"), gameObject.transform.position, Quaternion.identity) as GameObject;
			blast.transform.SetParent(gameManageObj.transform);
			Destroy(blast, 1f);
            Destroy(this.transform.gameObject);
        }
	}

	public override void Shoot()
	{
		base.Shoot();

        // 计算速度.
        Vector3 v0 = CalculateV(m_target, gameObject.transform.position, m_arrowSpeed);
        // 开启箭的刚体.
        m_rigidbody.isKinematic = false;
        // 添加速度. 设置射箭.
        m_rigidbody.velocity = v0;
	}


	// 射箭过程中碰到平台
	private void OnTriggerEnter(Collider other)
	{
		if (other.transform.name == "Platform") 
		{
            //平台标签，让角色飞过去
            m_reached = true;
            m_rigidbody.velocity = Vector3.zero;       // 速度会带到角色上，于是重置下
            m_rigidbody.isKinematic = true;
			m_player.GetComponent<LostJungle_PlayerController>().FlyToPlatform(gameObject, other.gameObject);
		}
	}
}

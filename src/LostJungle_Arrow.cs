/*
 * Base arrow, held in hand with its collider off. Shoot reparents it under gameManageObj, enables
 * collision, plays the release sound, shows the trail and spark, and schedules its destruction
 * after five seconds. In flight it gets reduced gravity and keeps facing its velocity, and any
 * collision spawns a hit effect and removes it. Subclasses call base.Shoot and then set the
 * velocity from CalculateV.
 */
using UnityEngine;

public class LostJungle_Arrow : MonoBehaviour
{
	// 箭速. 默认40.
	protected float m_arrowSpeed;
	// 目标点.
	protected Vector3 m_target;
	// 箭矢弧度的调整，应对弓箭游戏微妙的重力.
	protected float m_calibration;
	private AudioSource m_audioSource;
	protected Rigidbody m_rigidbody;

	private bool m_aimed;
	protected GameObject gameManageObj;

	protected virtual void Awake()
	{
        //射出前关闭碰撞，避免箭在玩家手中时发生碰撞
        gameObject.GetComponent<Collider>().enabled = false;
        m_audioSource = GetComponent<AudioSource>();
        gameManageObj = GameObject.Find("gameManageObj");
        m_arrowSpeed = 40f;
        m_calibration = -0.2f;
        m_rigidbody = GetComponent<Rigidbody>();
	}

	private void FixedUpdate()
	{
		// With m_calibration at -0.2 this pushes upward at a fifth of gravity, so the arrow falls
		// at 0.8 g. CalculateV uses the same factor.
		m_rigidbody.AddForce(Physics.gravity * m_calibration * m_rigidbody.mass);              // 矫正箭的加速度
	}

	protected virtual void Update()
	{
		transform.LookAt(transform.position + m_rigidbody.velocity);                           // 让箭一直朝飞行方向，修正欧拉旋转.
	}

	void Start()
	{

	}

	/// <summary>
	/// 设置箭的目标点.
	/// </summary>
    public void SetTarget(Vector3 _target)
	{
		m_target = _target;
	}

	/// <summary>
	/// 射箭.
	/// </summary>
	public virtual void Shoot()
	{
		transform.parent = gameManageObj.transform;
		gameObject.GetComponent<Collider> ().enabled = true;                                           //箭出手碰撞才可点亮
		m_audioSource.clip = Resources.Load("TheLostJungle/Audio/release_string", typeof(AudioClip)) as AudioClip;
		m_audioSource.Play();                                                                  
		gameObject.transform.Find ("Trails").gameObject.SetActive(true);                                     //在箭上加载拖尾特效，看起来很酷炫
		GameObject blast = gameObject.transform.Find ("blast").gameObject;
		blast.SetActive (true);                                                                              //点亮箭的火花，看起来很酷炫
		blast.transform.SetParent (gameManageObj.transform);
		// Reparented so the spark stops following the arrow and lives its own 1.5 seconds even if
		// the arrow goes first.
		Destroy (blast, 1.5f);
		Destroy (gameObject, 5f);
	}

	//========================================================= 抛物线图 =========================================================
	/// <summary>
	/// 计算箭体的速度向量.
	/// </summary>
	/// <param name="_target">目标位置.</param>
	/// <param name="_origin">出发位置.</param>
	/// <param name="_v">速度大小.</param>
	/// <returns></returns>
	protected Vector3 CalculateV(Vector3 _target, Vector3 _origin, float _v)
	{
		// 求水平位移
		Vector3 delta = _target - _origin; // from me(put on _origin) to target
		// Horizontal speed is exactly _v, so the flight time is the horizontal distance over _v.
		// The vertical speed then solves dy = vy*t - 0.5*0.8*g*t*t. Example: 20 units away, 2 up,
		// speed 40 gives t = 0.5 and vy = (2 + 0.4*9.81*0.25)/0.5 ≈ 5.96.
		float dxz = Vector3.ProjectOnPlane(delta, Vector3.up).magnitude;

		// 运动时间.
		float t = dxz / _v;

		// 求垂直位移
		float dy = Vector3.Dot(delta, Vector3.up);

		// 求垂直方向的初速度
		float vy = (dy + 0.5f * (1 + m_calibration) * Physics.gravity.magnitude * t * t) / t;

		// 水平速度向量.
		Vector3 v0 = Vector3.ProjectOnPlane(delta, Vector3.up).normalized * _v;

		v0.y = vy;
		return v0;
	}

	// 箭碰撞触发事件.
    // 碰撞后销毁.
	private void OnCollisionEnter(Collision other)
	{
		// The hit effect sits at the first contact point under gameManageObj and has its own
		// AudioSource. That lets the sound play on after this arrow is destroyed.
		var blast =  Instantiate(Resources.Load("TheLostJungle/boom"), other.contacts[0].point, Quaternion.identity) as GameObject;
		blast.transform.SetParent(gameManageObj.transform);
		Destroy(blast, 1f);
		var audioSource = blast.AddComponent<AudioSource>();
		audioSource.spatialBlend = 0.96f;
		audioSource.clip = Resources.Load("TheLostJungle/Audio/arrow_hit_environment", typeof(AudioClip)) as AudioClip;
		audioSource.Play();
		Debug.Log("Arrow hit " + other.gameObject.name);
		Destroy(this.gameObject, 0.01f);
	}
}

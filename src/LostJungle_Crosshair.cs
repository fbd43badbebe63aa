/*
 * Draws a four-line crosshair that tightens while the bow is drawn, and picks where arrows land.
 * While the Animator has isDraw set and isShoot clear, Update calls Reduce to narrow the error
 * radius and the first-person Cinemachine field of view, and ResetError restores both. OnGUI
 * spaces the lines by that radius. GetRealTarget casts a ray through a random point inside it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Cinemachine;

public class LostJungle_Crosshair : MonoBehaviour
{
	[SerializeField]
	public GameObject m_center;
	[SerializeField]
	public GameObject m_left;
	[SerializeField]
	public GameObject m_right;
	[SerializeField]
	public GameObject m_up;
	[SerializeField]
	public GameObject m_down;
	[SerializeField]
	public Camera m_camera;
	[SerializeField]
	private CinemachineVirtualCamera m_vCamFirstView;

	const int m_lineWidth = 29;
	const int m_lineLength = 70;

	Animator m_anim;

	float m_errorRadius;
	float m_initErrorRadius = 30;

	float m_currentFOV;
	float m_initFOV = 50;        
	float m_minFOV = 35;         


	public void Reduce()
	{
        // Each call lowers the radius by 2.5 and the view by 1. From 30 and 50, the radius reaches
        // 0 after 12 frames and the view reaches 35 after 15.
        m_errorRadius -= 2.5f;
		m_errorRadius = Mathf.Clamp(m_errorRadius, 0, m_initErrorRadius);

		m_currentFOV -= 1;
		m_currentFOV = Mathf.Clamp(m_currentFOV, m_minFOV, m_initFOV);

	}

	public void ResetError()
	{
		m_errorRadius = m_initErrorRadius;
		m_currentFOV = m_initFOV;
	}

	public float GetError()
	{
		return m_errorRadius;
	}

	/// <summary>
	/// 获得发射箭的目标.
	/// </summary>
	public Vector3 GetRealTarget()
	{
        // The inverted mask makes the ray pass through the AirWall, Player and Weapon layers, so
        // the aim never stops on the player or their gear.
        int mask = 1 << LayerMask.NameToLayer("AirWall") | 1 << LayerMask.NameToLayer("Player") | 1 << LayerMask.NameToLayer("Weapon");

        mask = ~mask;

        // The offset, at most m_errorRadius, is added to the screen centre, so a fully tightened
        // crosshair aims exactly at the centre.
        Vector2 randomPoint = RandomPoint(m_errorRadius);

        Ray ray;
        // In split-screen mode the ray goes straight out from the camera, with no random spread.
        if (SpiltScreenController.NeedSpiltScreen == true)
        {
            ray = new Ray(m_camera.transform.position, m_camera.transform.forward);
        }
        else
        {
            ray = m_camera.ScreenPointToRay(new Vector3(Screen.width / 2 + randomPoint.x, Screen.height / 2 + randomPoint.y, 0));
        }
		RaycastHit hit;

        if (Physics.Raycast (ray, out hit, Mathf.Infinity, mask)) 
		{
			Debug.Log ("Arrow target: " + hit.collider.gameObject.name);
			return hit.point;
		}

        // When nothing is hit, the target is 50 units along the ray.
        return ray.origin + 50f*ray.direction;
	}

	/// <summary>
	/// 获得不大于_r的向量.
	/// </summary>
	/// <param name="_r"></param>
	/// <returns></returns>
	Vector2 RandomPoint(float _r)
	{
		float randomR = Random.Range(0, _r);
		int randomAngle = Random.Range(0, 360);

		float px = randomR * Mathf.Cos(randomAngle);
		float py = randomR * Mathf.Sin(randomAngle);

		return new Vector2(px, py);
	}


	void Awake()
	{
        m_center = GameObject.Find("center");
        m_left = GameObject.Find("left");
        m_right = GameObject.Find("right");
        m_up = GameObject.Find("up");
        m_down = GameObject.Find("down");
        m_camera = Camera.main;
	}

	// Use this for initialization
	void Start()
	{
		Enable(true);
		ResetError();

		m_anim = GetComponent<Animator>();

		m_center.GetComponent<RectTransform>().sizeDelta = new Vector2(5, 5);
		m_left.GetComponent<RectTransform>().sizeDelta = new Vector2(m_lineLength, m_lineWidth);
		m_right.GetComponent<RectTransform>().sizeDelta = new Vector2(m_lineLength, m_lineWidth);
		m_up.GetComponent<RectTransform>().sizeDelta = new Vector2(m_lineWidth, m_lineLength);
		m_down.GetComponent<RectTransform>().sizeDelta = new Vector2(m_lineWidth, m_lineLength);
	}

	void Update()
	{
		if (m_anim.GetBool("isDraw") != false && m_anim.GetBool("isShoot") != true)
		{
			Reduce();
		}
        m_vCamFirstView.m_Lens.FieldOfView = m_currentFOV;
    }

	private void OnGUI()
	{
		// Each line sits 35 plus the error radius from the centre: 65 at the start and 35 when
		// fully tightened.
		int distance = (int)(35 + m_errorRadius);

        m_left.GetComponent<RectTransform>().localPosition = new Vector3(-distance, 0, 0);
        m_right.GetComponent<RectTransform>().localPosition = new Vector3(distance, 0, 0);
        m_up.GetComponent<RectTransform>().localPosition = new Vector3(0, distance, 0);
        m_down.GetComponent<RectTransform>().localPosition = new Vector3(0, -distance, 0);
    }

	public void Enable(bool _enable)
	{
		m_center.SetActive(_enable);
		m_left.SetActive(_enable);
		m_right.SetActive(_enable);
		m_up.SetActive(_enable);
		m_down.SetActive(_enable);
	}
}

/*
 * Slides a UI mask panel in and then shrinks it away after an arrow lands, with this object
 * parented to the hit target. Action, Delet and Init run as a chain 1.5 seconds apart through
 * Invoke. Update animates whichever phase flag is set, using a shared lerpTime that each phase
 * resets to zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArrowMovie : MonoBehaviour {

	private Transform m_tran;
	public RectTransform panel_tran;
	
	private bool isAction;
	private bool isDelet;
	
	private Vector2 actPos;
	private Vector2 endPos;
	private Vector2 delPos;
	private float lerpTime;
	
	void Start () {
		m_tran = transform;
		panel_tran = GameObject.Find("CameraCanvas").transform.Find("ArrowMoiveMask") as RectTransform;
		actPos = new Vector2(1220f,panel_tran.localPosition.y);
		Debug.Log(Screen.width + " " + actPos);
		// With x at 1220, the panel stops at x 710 and then leaves toward x 10.
		endPos = actPos - new Vector2(510,0);
		delPos = endPos -  new Vector2(700,0);
	}
	
	void Update () {
		if(isAction)
		{
			lerpTime += 0.25f;
			panel_tran.localPosition = Vector2.Lerp(actPos, endPos, lerpTime);
		}
		if(isDelet)
		{
			lerpTime += 0.2f;
			panel_tran.localPosition = Vector2.Lerp(endPos, delPos, lerpTime);
			panel_tran.localScale = Vector3.Lerp(panel_tran.localScale, Vector3.zero, lerpTime);
		}
	}
	
	public void Action(Transform target ,Transform arrow)
	{
		isAction = true;
		lerpTime = 0;
		m_tran.rotation = arrow.rotation;
		m_tran.position = target.position;
		m_tran.parent = target;
		Invoke("Delet", 1.5f);
	}
	
	void Delet()
	{
		lerpTime = 0;
		isAction = false;
		isDelet = true;
		Invoke("Init", 1.5f);
	}
	
	void Init()
	{
		isDelet = false;
		panel_tran.localPosition = actPos;
		panel_tran.localScale = new Vector3(1,1,1);
	}
}

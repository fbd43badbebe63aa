/*
 * Drives the bow. Pressing starts the draw animation, nocks a new arrow under arrowPos and tells
 * the camera to move in. Releasing moves the camera back and either fires the arrow or rewinds the
 * draw. The Animator's recorder times the hold, and istouch blocks new draws while the pointer is
 * over UI.
 */
using UnityEngine;

public class CutRope_ShootArrow: MonoBehaviour {
	private Animator arrowanimator;
	private const float kDuration=1f;
	private int frameCount;
	private bool isPlayBack;
	private bool ispull;
	private bool isshoot;
	public GameObject arrowprefab;
	private Transform arrowPos;
	private GameObject arrow;
	private bool istouch;
	public AudioClip shootclip;
	public AudioClip pullclip;
	private AudioSource audios;
	public GameObject camera_obj;
	// Use this for initialization
	void Start () {

	
		arrowPos=GameObject.Find("arrowPos").transform;
		arrowanimator=transform.GetComponent<Animator>();
		audios=GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
		// Once the hold passes 0.6 of kDuration, which is 0.6 s, the animation is frozen so the
		// bow stays fully drawn.
		if(ispull&&arrowanimator.recorderStopTime>=kDuration*0.6f)
		{
			if(arrowanimator.speed!=0)
				arrowanimator.speed=0;

		}
		if(isPlayBack)
		{
			arrowanimator.playbackTime=0;
			isPlayBack=false;
		}
		
		
	}
	public void ShootInterface()
	{
		if(!istouch)
		{
			ispull=true;
			audios.PlayOneShot(pullclip);
			arrowanimator.Rebind();
			arrowanimator.StopPlayback();
			
			arrowanimator.Play("Take 001");
			// isshoot stays true until an arrow is released, so repeated draws reuse the nocked
			// arrow.
			if(!isshoot)
			{
				arrow=Instantiate(arrowprefab,arrowPos.position,arrowPos.rotation);	
				arrow.gameObject.transform.parent=arrowPos;
				isshoot=true;
			}
			if(!arrowanimator.GetCurrentAnimatorStateInfo(0).IsName("Take 001"))
			{
				CutRope_CameriaTrack.ismove=1;
				arrowanimator.recorderStartTime=0;
				arrowanimator.StartRecording(frameCount);		
			}

		}
	}
	public void StopShoot()
	{
		CutRope_CameriaTrack.ismove=2;
		ispull=false;
		arrowanimator.speed=1;
		arrowanimator.StopRecording();	
		
		// A release before 0.6 s fires nothing: at 0.4 s, for example, the draw plays back from
		// the start and the arrow stays nocked, and Update resets playbackTime on the next frame.
		if (arrowanimator.recorderStopTime<kDuration*0.6f) 
		{
			arrowanimator.StartPlayback();
			arrowanimator.playbackTime=0;
			isPlayBack=true;
		}
		else
		{
			if(arrow!=null&&isshoot)
			{
			audios.PlayOneShot(shootclip,0.5f);
			arrow.gameObject.transform.parent=null;
			arrow.GetComponent<CutRope_ArrowMove>().enabled=true;
			isshoot=false;
			}
		}
	
	}
	public void entertouchui()
	{
		istouch=true;
	}
	public void exittouchui()
	{
		istouch=false;
	}
}

/*
 * Drives a bow's draw-and-release cycle. DrawStart poses the bow, shows the arrow and grows the
 * shoot icon, and when that scale tween completes, BowReady sets the shared arrowReady flag.
 * PushStart broadcasts Shoot, hides the arrow and snaps the rope handle back. Zoom works by
 * tweening cameraSize's scale, which Update copies into the camera's field of view. Once the
 * static cancelArrow flag is set, draws are blocked and Update pins the icon and zoom every frame.
 */
using UnityEngine;

public class HandController : MonoBehaviour {

	public GameObject ropeHandle;
	public Transform rightHandPos;
	public GameObject arrow;
	public static bool arrowReady=false;
	public GameObject bow;
	public AudioSource bowAudio;
	public AudioClip clip_shoot, clip_pullBack, clip_win, clip_lose, clip_btn,clip_fix;
	public GameObject cameraSize,shootIcon;
	/// <summary>
	/// While true, Update drags the rope handle toward the right hand each frame; release and
	/// cancel clear it.
	/// </summary>
	bool handBackKey;
	public static bool cancelArrow;

	void Start () {
		arrowReady=false;
	}

	void Update () {
		if (handBackKey) {
			iTween.MoveUpdate (ropeHandle, rightHandPos.position, 0.001f);
		}
		if (cancelArrow) {
			shootIcon.transform.localScale =Vector3.zero;
			cameraSize.transform.localScale =new Vector3 (35, 35, 35);
		}
		// For example, a cameraSize scale of 30 while drawing gives a field of view of 30, and the
		// resting scale of 35 gives 35.
		Camera.main.fieldOfView = cameraSize.transform.localScale.x;
	}

	public void HandBack(){
		if (!cancelArrow) {
			handBackKey = true;
		}
	}

	public void IdleStart(){
		arrowReady=false;
		iTween.RotateTo(bow, iTween.Hash("rotation", new Vector3(40,108,169), "islocal", true, "time",0.2f));
	}

	public void DrawStart(){
		if (!cancelArrow) {
			// BowReady runs only when this 0.5 second tween finishes, so a release before then
			// leaves arrowReady false.
			iTween.ScaleTo (shootIcon, iTween.Hash("scale", new Vector3(1,1,1),"easetype", iTween.EaseType.easeOutBack, "time",0.5f,
				"oncompletetarget", gameObject, "oncomplete","BowReady"));
			iTween.ScaleTo(cameraSize, iTween.Hash ("scale", new Vector3(30,30,30), "islocal", true ,"time", 0.3f,"delay",0.2f ,"easetype",iTween.EaseType.linear));
			bowAudio.clip=clip_pullBack;
			bowAudio.PlayDelayed(0.2f);
			arrow.SetActive(true);
			iTween.RotateTo(bow, iTween.Hash("rotation", new Vector3(57,123.5f,169), "islocal", true, "time",0.2f));
		}
	}

	void BowReady(){
		if (!cancelArrow) {
			arrowReady=true;
			shootIcon.GetComponent<SpriteRenderer> ().color = Color.green;
		}
	}

	public void PushStart(){
		shootIcon.transform.localScale =Vector3.zero;
		shootIcon.GetComponent<SpriteRenderer> ().color = Color.yellow;
		iTween.ScaleTo(cameraSize, iTween.Hash ("scale", new Vector3(35,35,35), "islocal", true ,"time", 0.1f ,"easetype",iTween.EaseType.linear));
		iTween.ShakeRotation (Camera.main.gameObject, new Vector3 (2, 0, 2),0.3f);
		bowAudio.clip=clip_shoot;
		bowAudio.PlayDelayed(0.06f);
		// Reaches every component on this object and its children that has a Shoot method.
		BroadcastMessage ("Shoot");
		Invoke ("HideArrow", 0.05f);
		handBackKey = false;
		iTween.MoveTo(ropeHandle, iTween.Hash("position", new Vector3(0.04f,0.241f,-0.018f), "islocal", true, "time",0.02f,"easetype", iTween.EaseType.easeInBack  ));
	}

	public void ArrowReady(){

	}

	void CancelArrow(){
		cancelArrow = true;
		// Stopping the tweens also drops a pending BowReady callback before the pose is reset.
		iTween.Stop ();
		CancelInvoke ();
		cameraSize.transform.localScale =new Vector3 (35, 35, 35);
		shootIcon.transform.localScale =Vector3.zero;
		shootIcon.GetComponent<SpriteRenderer> ().color = Color.yellow;
		Invoke ("HideArrow", 0.05f);
		handBackKey = false;
		ropeHandle.transform.localPosition = new Vector3 (0.04f,0.241f,-0.018f);
		shootIcon.transform.localScale =Vector3.zero;
		shootIcon.GetComponent<SpriteRenderer> ().color = Color.yellow;
		handBackKey = false;
		HideArrow ();
		arrowReady = false;
	}

	void HideArrow(){
		arrow.SetActive (false);
	}

	/// <summary>
	/// An unrecognised string keeps the previous clip, which is replayed.
	/// </summary>
	void PlayAudio(string str){
		if (str == "btn") {
			bowAudio.clip = clip_btn;
		} else if (str == "win") {
			bowAudio.clip = clip_win;
		} else if (str == "lose") {
			bowAudio.clip = clip_lose;
		} else if (str == "fix") {
			bowAudio.clip = clip_fix;
		}
		bowAudio.Play ();
	}
}

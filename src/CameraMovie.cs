/*
 * Moves the bow camera between an idle anchor and a shooting anchor in response to the bow
 * controller's pull, hold and release flags, and swaps to a shaking child camera on release. The
 * pullDown and pullUp fields act as latches, so each pull and each release is handled once per
 * shot; both start true.
 */
using UnityEngine;

public class CameraMovie : MonoBehaviour {

	public static CameraMovie _instance  = null;
	
	private Transform m_tran;
	private Transform bowPos;
	private bool pullDown = true;
	private bool pullUp = true;
	private Transform idlePos;
	private Transform shootPos;
	private Camera this_camera;
	private float camera_view=60;
	private GameObject cameraKid_obj;
	void Awake () {
		_instance = this;
		m_tran = transform;
		bowPos = m_tran.parent;
		idlePos = bowPos.Find("CameraIdlePos");
		shootPos = bowPos.Find("CameraShootPos");
		m_tran.position = idlePos.position;
		this_camera=GetComponent<Camera>();
		cameraKid_obj=transform.Find("Camera").gameObject;
	}
	
	// Update is called once per frame
	void Update () {
		if(Animals_GameState._instance.gameSceneState == Animals_GameSceneState.isgaming) {
			if(BLECtrl_bow._instance.pullDown && pullDown)
			{
				pullDown = false;
				pullUp = true;
				Animal_AudioManager1.instance.PlayAuio("Pull the bow");
			}
			if(BLECtrl_bow._instance.keep){
				iTween.MoveUpdate(gameObject,iTween.Hash("position",shootPos.position,
				                                         "time",0.7f,
				                                         "easetype","linear"));
				// While the bow is held, the view narrows by 0.6 per frame: from 60 it drops to
				// 49.8 on the 17th frame and then stops.
				if(camera_view>=50){
					camera_view-=0.6f;
					this_camera.fieldOfView=camera_view;
				}
			}
			
			if(BLECtrl_bow._instance.pullUp && pullUp)
			{	
				// The main camera is off for 0.5 seconds while the child camera shakes; OpenCamera
				// then resets the child and switches back.
				this_camera.enabled=false;
			
				cameraKid_obj.SetActive(true);

				iTween.ShakeRotation(cameraKid_obj,new Vector3(2,0,2),0.4f);
				Invoke("OpenCamera",0.5f);

				pullUp = false;
				pullDown = true;
				camera_view=60;
				this_camera.fieldOfView=camera_view;
				Animal_AudioManager1.instance.PlayAuio("ArrowA");
			}
			// After a release, this keeps easing the camera back to idle every frame until the
			// next pull.
			if(!pullUp){
				iTween.MoveUpdate(gameObject,iTween.Hash("position",idlePos.position,
				                                         "time",0.7f,
				                                         "easetype","linear"));
			}
		}
	}

	void OpenCamera(){
		cameraKid_obj.transform.localPosition=Vector3.zero;
		cameraKid_obj.transform.localRotation=Quaternion.identity;
		this_camera.enabled=true;
		cameraKid_obj.SetActive(false);
	}
}

/*
 * Moves the bow and camera from the DeadAwake_BLECtrl flags while the state is isgaming. A pull
 * plays open and turns the bow to its shoot pose, and holding keep slides it to shootPos. A
 * release hides this camera, shakes the child camera, plays put and sends the bow back to idle,
 * and OpenCamera restores the view after 0.5 s. The local pullDown and pullUp flags swap in each
 * branch, so open and put alternate instead of repeating while a flag is held.
 */
using UnityEngine;
using UnityEngine.UI;

public class DeadAwake_CameraMovie : MonoBehaviour {

    private Transform m_tran;
    private GameObject bowObject;
    private Transform idlePos;
    private Transform shootPos;
    private Animation anim;

    private Camera this_camera;
    private GameObject cameraKid_obj;

    private float camera_time;
    private bool pullDown = true;
    private bool pullUp = true;

    private void Awake()
    {
        m_tran = transform;
        bowObject = m_tran.parent.Find("Bow").gameObject;
        idlePos = m_tran.parent.Find("BowIdlePos");
        shootPos = m_tran.parent.Find("BowShootPos");
        bowObject.transform.position = idlePos.position;
        anim = bowObject.GetComponent<Animation>();

        this_camera = GetComponent<Camera>();
        cameraKid_obj = transform.Find("Camera").gameObject;

    }

    private void Update()
    {
        if (DeadAwake_GameState._instance._gameSceneState == DeadAwake_GameSceneState.isgaming)
        {
            if (DeadAwake_BLECtrl._instance.pullDown&&pullDown)
            {
                anim.Play("open");
                pullDown = false;
                pullUp = true;
                bowObject.transform.rotation = shootPos.rotation;

            }
            if (DeadAwake_BLECtrl._instance.keep)
            {
                // MoveUpdate is called each frame that keep is set, easing toward shootPos at a
                // pace set by the 0.7 time.
                iTween.MoveUpdate(bowObject, iTween.Hash("position", shootPos.position, "time", 0.7f, "easetype", "linear"));
            }
            if (DeadAwake_BLECtrl._instance.pullUp&&pullUp)
            {
                this_camera.enabled = false;
                cameraKid_obj.SetActive(true);
                iTween.ShakeRotation(cameraKid_obj, new Vector3(2, 0, 2), 0.4f);
                Invoke("OpenCamera", 0.5f);
                anim.Play("put");
                pullDown = true;
                pullUp = false;
                bowObject.transform.rotation = idlePos.rotation;
            }
            // pullUp stays false from a release until the next pull, so the bow keeps easing back
            // to idlePos.
            if (pullUp==false)
            {
                iTween.MoveUpdate(bowObject, iTween.Hash("position", idlePos.position, "time", 0.7f, "easetype", "linear"));
            }
        }
       
    }

    private void OpenCamera()
    {
        // Zeroing the child's local pose drops any offset left by the shake.
        cameraKid_obj.transform.localPosition = Vector3.zero;
        cameraKid_obj.transform.localRotation = Quaternion.identity;
        this_camera.enabled = true;
        cameraKid_obj.SetActive(false);
    }

    private void PutMove()
    {
        pullUp = false;
    }
}

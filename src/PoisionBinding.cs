/*
 * Makes an object follow its starting parent without staying its child. Start records the world
 * offset, registers itself with a KlFlyCol on the parent if there is one, and then detaches. Each
 * frame it copies the selected rotation axes from the target and sets its position to the target's
 * position plus the offset; once the target is destroyed, the object destroys itself. While
 * Openalert is active, iscolor flips every alerttime seconds until Closealert.
 */
using UnityEngine;

public class PoisionBinding : MonoBehaviour {
    /// <summary>
    /// 追踪对象
    /// </summary>
    public Transform target;
    /// <summary>
    /// 对象的坐标
    /// </summary>
    private Vector3 offset;
    /// <summary>
    /// 是否追踪X轴
    /// </summary>
    public bool isRotX;
    /// <summary>
    /// 是否Y追踪
    /// </summary>
    public bool isRotY;
    /// <summary>
    /// 是否Z 追踪
    /// </summary>
    public bool isRotZ;
    public bool isalert;
    public float alerttime;
    public float alerttimer;
    private bool iscolor;
    public MeshRenderer mmesrender;
    public void Openalert() {
        isalert = true;
    } 
    public void Closealert() {
        isalert = false;
        alerttimer = 0;
    }

    // Use this for initialization
    void Start () {
        // The object must start as a child of what it follows, since Start reads transform.parent.
        KlFlyCol avatar = transform.parent.GetComponent<KlFlyCol>();
        if (avatar!=null) {
            avatar.mAvatar = this;
        }
        target = transform.parent;
        // The offset is in world space and is taken before detaching, so it does not rotate with
        // the target.
        offset = transform.position - target.position;
        transform.SetParent(null);
    }
    // Update is called once per frame
    void Update () {
        if (isalert) {
            alerttimer += Time.deltaTime;
            // For example, an alerttime of 0.5 flips iscolor twice a second.
            if (alerttimer>=alerttime) {
                alerttimer = 0;
                iscolor = !iscolor;
            }
        }
        // A destroyed target compares equal to null in Unity, so the else branch removes this
        // object along with it.
        if (target!=null) {
            if (isRotX) {
                // After detaching, this object's local angles are its world angles; each flag
                // copies one axis from the target's local angles.
                transform.localEulerAngles = new Vector3(target.localEulerAngles.x, transform.localEulerAngles.y, transform.localEulerAngles.z);
            }
            if (isRotY) {
                transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, target.localEulerAngles.y, transform.localEulerAngles.z);
            }
            if (isRotZ) {
                transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, target.localEulerAngles.z);
            }
            transform.position = target.position + offset;
        } else {
            Destroy(gameObject);
        }
	}
}

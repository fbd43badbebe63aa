/*
 * Every timerDec seconds, casts a ray forward up to decDistance. When the ray hits something other
 * than an Enemy or Bullete, while the KlFlyCol state is handfly, the object pitches to -78 degrees
 * over one second.
 */
using DG.Tweening;
using UnityEngine;

public class KlDecRay : MonoBehaviour
{
    public float decDistance;
    private KlFlyCol klFlyCol;
    private float timer;
    public float timerDec;
    private bool isrun;
    private void Start()
    {
        klFlyCol = GetComponent<KlFlyCol>();
        
    }

    private void Update()
    {
        timer += Time.deltaTime;
        if (timer >= timerDec)
        {
            timer = 0;
            RaycastHit hitInfo;
            // When the ray misses, hitInfo keeps its default value and its collider is null.
            Physics.Raycast(transform.position, transform.forward, out hitInfo, decDistance);
            if (hitInfo.collider != null)
            {
               
            
                // A hit on an enemy or a bullet ends this check, so those never start a pitch.
                if (hitInfo.collider.tag == "Enemy"|| hitInfo.collider.tag == "Bullete")
                {
                    return;
                }
            }

            if (hitInfo.collider != null&& klFlyCol.m_klKlstate == KlState.handfly&&!isrun)
            {
                // isrun stays set until the tween completes, so a second tween cannot start while
                // one is running.
                isrun = true;
                transform.DORotate(new Vector3(-78,transform.localEulerAngles.y,transform.localEulerAngles.z), 1).OnComplete(delegate {isrun = false;});
            }
        }
    }
}

/*
 * Handles an arrow's contact by the collider's tag: Hangar leaves a 5 s copy of the scene's Arrow
 * object, Head and Body spawn blood and send HitHead or HitBody to the enemy, and Barrel sends
 * OnHitBoom and removes the barrel after 1 s. Each of these ends in DetelComponent, which strips
 * motion and deactivates the arrow; other tags are ignored. SetFalse starts a 3 s countdown that
 * ends the same way.
 */
using UnityEngine;

public class DeadAwake_ArrowCollion : MonoBehaviour
{

    private GameObject arrowPre;    
    private GameObject g;
    private Transform m_tran;
    private Transform target;
    private bool isfalse;
    private float time;

    private void Awake()
    {
        m_tran = transform;
        // GameObject.Find only sees active objects, so an active object named Arrow must exist
        // when Awake runs; it is the template for stuck arrows.
        arrowPre = GameObject.Find("Arrow");
    }

    private void Update()
    {
        if (isfalse)
        {
            time += Time.deltaTime;
            // The countdown runs only after SetFalse; DetelComponent clears both isfalse and time,
            // so the next activation starts from zero.
            if (time >= 3)
            {
                DetelComponent();
            }
        }
    }

    //箭的碰撞
    private void OnTriggerEnter(Collider collision)
    {
        if (collision.transform.tag == "Hangar")
        {

            g = Instantiate(arrowPre, m_tran.position, m_tran.rotation);
            g.name = "arrowow";
            g.SetActive(true);
            DetelComponent();
            Destroy(g,5.0f);
        }
        else if (collision.transform.tag == "Head")
        {
            g = Resources.Load("DeadAwake_NeedFX/BloodFountain") as GameObject;
            g = Instantiate(g, m_tran.position, m_tran.rotation);
            g.transform.eulerAngles = new Vector3(g.transform.eulerAngles.x, m_tran.eulerAngles.y - 180, g.transform.eulerAngles.z);
            // The effect hangs on the fifth ancestor of the Head collider while the message goes
            // to the sixth, so enemies must keep Head exactly that deep in their hierarchy.
            g.transform.parent = collision.transform.parent.parent.parent.parent.parent ;
            Destroy(g, 2);
            target = collision.transform.parent.parent.parent.parent.parent.parent;
            target.SendMessage("HitHead");
            DetelComponent();
        }
        else if (collision.transform.tag == "Body")
        {
            g = Instantiate(arrowPre, m_tran.position, m_tran.rotation);
            g.transform.parent = collision.transform;
            g.SetActive(true);
            Destroy(g, 2);
            g = Resources.Load("DeadAwake_NeedFX/BloodSplatter") as GameObject;
            g = Instantiate(g, m_tran.position, m_tran.rotation);
            g.transform.eulerAngles = new Vector3(g.transform.eulerAngles.x, m_tran.eulerAngles.y - 180, g.transform.eulerAngles.z);
            g.transform.parent = collision.transform;
            Destroy(g, 3);

            target = collision.transform.parent;
            target.SendMessage("HitBody");
            DetelComponent();
        }
        else if (collision.transform.tag == "Barrel")
        {
            collision.transform.SendMessage("OnHitBoom");
            Destroy(collision.gameObject, 1.0f);
            DetelComponent();
        }
    }

    private void DetelComponent()
    {
        transform.position = Vector3.zero; transform.rotation = Quaternion.identity;
        // Removing both the flight script and the Rigidbody stops any further motion of the
        // deactivated arrow.
        Destroy(transform.GetComponent<DeadAwake_ArrowAction>());
        Destroy(transform.GetComponent<Rigidbody>());
        isfalse = false;
        time = 0;
        gameObject.SetActive(false);
    }

    public void SetFalse()
    {
        isfalse = true;
    }
}

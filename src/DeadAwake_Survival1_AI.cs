/*
 * Animates a hostage and adds blood when DeadAwake_FriendState sends GetHit or GetDeath: a
 * splatter for 3 s on a hit, or a lie-down clip and a fountain for 2 s on death.
 */
using UnityEngine;

public class DeadAwake_Survival1_AI : MonoBehaviour {

    private Transform m_tran;
    private Animation anim;
    private GameObject g;

    private void Start()
    {
        m_tran = transform;
        anim = m_tran.GetComponent<Animation>();
        anim.Play("Girl_down");
    }

    public void GetHit()
    {
        g = Resources.Load("DeadAwake_NeedFX/BloodSplatter") as GameObject;
        g = Instantiate(g, m_tran.position, m_tran.rotation);
        // The effect keeps the prefab's x and z tilt but faces opposite the hostage by taking its
        // yaw minus 180.
        g.transform.eulerAngles = new Vector3(g.transform.eulerAngles.x, m_tran.eulerAngles.y - 180, g.transform.eulerAngles.z);
      
        Destroy(g, 3);
    }
    //如果被击死在地上
    public void GetDeath()
    {
        anim.Play("Girl_liedown");
        g = Resources.Load("DeadAwake_NeedFX/BloodFountain") as GameObject;
        g = Instantiate(g, m_tran.position, m_tran.rotation);
        g.transform.eulerAngles = new Vector3(g.transform.eulerAngles.x, m_tran.eulerAngles.y - 180, g.transform.eulerAngles.z);
        Destroy(g, 2);
        
    }
}

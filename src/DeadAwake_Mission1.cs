/*
 * Sets up mission 1: moves the scene's Player onto the PlayerPos marker, centres the minimap
 * camera 10 units above it, and spawns two zombies at the Enemy1 and Enemy2 markers aimed at the
 * player. Each is registered with the DeadAwake_OverConditions on this object, which counts them
 * toward the win.
 */
using UnityEngine;

public class DeadAwake_Mission1 : MonoBehaviour
{
    private Transform m_tran;
    private Transform pos;
    private GameObject t;
    private GameObject player;
    private DeadAwake_OverConditions overCdt;
    // Start is called before the first frame update
    void Start()
    {
        m_tran = transform;
        // Gives the instantiated mission object the fixed name MsCtrl instead of its clone name.
        m_tran.name = "MsCtrl";
        overCdt = m_tran.GetComponent<DeadAwake_OverConditions>();
        pos = m_tran.Find("PlayerPos");
        player = GameObject.Find("Player");
        player.transform.position = pos.position;
        player.transform.eulerAngles = pos.eulerAngles;
        GameObject.Find("MiniCamera").transform.position = new Vector3(pos.position.x,10, pos.position.z);
        pos = m_tran.Find("Enemy1");
        // The Zombie1 prefab must carry DeadAwake_Zombie2_AI and Zombie2 below
        // DeadAwake_Zombie1_AI, or GetComponent returns null.
        t = Resources.Load("DeadAwake_EnemyPrefabs/Zombie1") as GameObject;
        t = Instantiate(t,pos.position,pos.rotation);
        t.GetComponent<DeadAwake_Zombie2_AI>().SetAttackTarget(player.transform);
        overCdt.AddEnemy(t.transform);

        pos = m_tran.Find("Enemy2");
        t = Resources.Load("DeadAwake_EnemyPrefabs/Zombie2") as GameObject;
        t = Instantiate(t, pos.position, pos.rotation);
        t.GetComponent<DeadAwake_Zombie1_AI>().SetAttackTarget(player.transform);
        overCdt.AddEnemy(t.transform);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

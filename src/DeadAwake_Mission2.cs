/*
 * Sets up mission 2: places the player and minimap camera on PlayerPos, then fills seven markers,
 * Enemy1 through Enemy7, with one randomly chosen zombie each. All are aimed at the player and
 * registered with DeadAwake_OverConditions, so all seven must die for the win.
 */
using UnityEngine;

public class DeadAwake_Mission2 : MonoBehaviour
{
    private Transform m_tran;
    private Transform pos;
    private GameObject t;
    private GameObject y;
    private GameObject player;
    private DeadAwake_OverConditions overCdt;
    // Start is called before the first frame update
    void Start()
    {
        m_tran = transform;
        m_tran.name = "MsCtrl";
        overCdt = m_tran.GetComponent<DeadAwake_OverConditions>();
        pos = m_tran.Find("PlayerPos");
        player = GameObject.Find("Player");
        player.transform.position = pos.position;
        player.transform.eulerAngles = pos.eulerAngles;
        GameObject.Find("MiniCamera").transform.position = new Vector3(pos.position.x, 10, pos.position.z);

        // Each marker is stored in pos before RandomEnemy runs, because RandomEnemy spawns at pos
        // rather than at its parameter.
        pos = m_tran.Find("Enemy1");
        RandomEnemy(pos);

        pos = m_tran.Find("Enemy2");
        RandomEnemy(pos);

        pos = m_tran.Find("Enemy3");
        RandomEnemy(pos);
        pos = m_tran.Find("Enemy4");
        RandomEnemy(pos);
        pos = m_tran.Find("Enemy5");
        RandomEnemy(pos);

        pos = m_tran.Find("Enemy6");
        RandomEnemy(pos);

        pos = m_tran.Find("Enemy7");
        RandomEnemy(pos);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void RandomEnemy(Transform a)
    {
        // Range with int bounds excludes the maximum, so ct is 0, 1 or 2 with equal chance: 0
        // gives Zombie2, 1 gives Zombie1 and 2 gives Zombie3.
        int ct = UnityEngine.Random.Range(0, 3);
        if (ct==0)
        {
            t = Resources.Load("DeadAwake_EnemyPrefabs/Zombie2") as GameObject;
            y = Instantiate(t, pos.position, pos.rotation);
            y.GetComponent<DeadAwake_Zombie1_AI>().SetAttackTarget(player.transform);
            overCdt.AddEnemy(y.transform);
        }
        else if (ct==1)
        {
            t = Resources.Load("DeadAwake_EnemyPrefabs/Zombie1") as GameObject;
            y = Instantiate(t, pos.position, pos.rotation);
            // Zombie1 is the one prefab read through DeadAwake_Zombie2_AI; the other two use
            // DeadAwake_Zombie1_AI.
            y.GetComponent<DeadAwake_Zombie2_AI>().SetAttackTarget(player.transform);
            overCdt.AddEnemy(y.transform);
        }
        else
        {
            t = Resources.Load("DeadAwake_EnemyPrefabs/Zombie3") as GameObject;
            y = Instantiate(t, pos.position, pos.rotation);
            y.GetComponent<DeadAwake_Zombie1_AI>().SetAttackTarget(player.transform);
            overCdt.AddEnemy(y.transform);
        }
    }
}

/*
 * On player contact it removes itself and passes 20 to 39 to the player's ChangeMP. The upper
 * bound is 39 because Random.Range with int bounds excludes the top value.
 */
using UnityEngine;
/// <summary>
/// 加蓝石
/// </summary>
public class LostJungle_ElixirOfMP : MonoBehaviour {

    private LostJungle_PlayerController m_player;
	// Use this for initialization
	void Start () {
        m_player = GameObject.Find("player").GetComponent<LostJungle_PlayerController>();
    }

    //加蓝的方法 石头被触碰后
    private void OnTriggerEnter(Collider other)
    {
        if (other.transform.CompareTag("Player"))
        {
            Destroy(this.gameObject);
            m_player.ChangeMP(20 + Random.Range(0, 20));
        }
    }
}

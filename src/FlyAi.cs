/*
 * Moves an enemy straight at the player by flyspeed units each frame while turning to face the
 * player, and stops once it is within rotdistance.
 */
using UnityEngine;

public class FlyAi : MonoBehaviour {

    public float flyspeed;//飞行速度
    public float flyheight;//飞行高度
    Transform player;
    public float rotdistance;//距玩家多近停止旋转
    void Start () {
        player = GameObject.FindGameObjectWithTag("Player").transform;
    }
	
	void Update () {
        float distance =Vector3.Distance(transform.position,player.position);  
        if (distance> rotdistance)
        {
            transform.LookAt(player);
            transform.Translate(Vector3.forward * (flyspeed), Space.Self);
        }
    }
}

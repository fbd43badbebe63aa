/*
 * On player contact it disables its collider so it triggers once, plays its sound, and spawns an
 * explosion under gameManageObj. It removes itself a second later, which leaves the sound time to
 * play.
 */
using UnityEngine;

/// <summary>
/// 加血石
/// </summary>
public class LostJungle_ElixirOfHP : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if (other.transform.CompareTag("Player"))  //选择标签为Player也就是你吃血标签
        {
            this.GetComponent<Collider>().enabled = false;
            this.GetComponent<AudioSource>().Play();  //播放你的石头的声音

            Instantiate(Resources.Load("TheLostJungle/HP_rune_explode"), gameObject.transform.position, gameObject.transform.rotation, GameObject.Find("gameManageObj").transform);
            Destroy(gameObject, 1f);   //加载完自己就自己销毁石头
        }
    }
}

/*
 * Acts as a collectible coin: the first time the dog passes through it, a living dog earns 10 gold
 * and one star on the victory panel, and then the coin vanishes.
 */
using UnityEngine;
using UnityEngine.UI;

public class CutRope_GoldIncrease : MonoBehaviour {
	public static int gold=0;
	private Text goldtext;
    private AudioSource auidos;
    public AudioClip collideclip;
    private bool iscollide;
    // Use this for initialization
    void Start () {
		gold=PlayerPrefs.GetInt("Coin");
		goldtext=GameObject.Find("GoldText").transform.GetComponent<Text>();
        auidos = GetComponent<AudioSource>();
    }
	void OnTriggerEnter(Collider collisionInfo) {

		if (collisionInfo.tag == "Dog"&&!iscollide)
		{
            // The total is saved under two keys at once; for example, 40 saved coins become 50.
            if (collisionInfo.transform.GetComponent<CutRope_dogCollider>().life != 0)
            {
				print("1111111");
                auidos.PlayOneShot(collideclip);
                GameObject.Find("Canvas").transform.Find("Victory").GetComponent<CutRope_VictoryPanel>().AddScore();
                gold += 10;
                goldtext.text = gold.ToString();
                PlayerPrefs.SetInt("Coin", gold);
                PlayerPrefs.SetInt("RenveVikScore_doggie", gold);
            }
            // The coin is hidden even when no reward is given, and iscollide blocks repeat
            // triggers during the 3 seconds before it is removed.
            GetComponent<MeshRenderer>().enabled = false;
            
            Destroy(gameObject,3);
            iscollide = true;
        }
	}
}

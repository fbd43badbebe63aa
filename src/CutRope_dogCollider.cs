/*
 * Decides the round's outcome from the dog's first decisive collision: touching ground wins, and
 * touching the trap before that loses. Start loads the saved coin total into the shared gold
 * counter and caches the bow, trap, aim and end camera, hiding the camera. Either outcome disables
 * the bow and head tracking, shows the end camera and opens the result panel three seconds later.
 * gameisover makes sure only the first outcome counts.
 */
using UnityEngine;
using UnityEngine.UI;

public class CutRope_dogCollider : MonoBehaviour {
	public GameObject fail;
	public GameObject victory;
	private Transform aim;
	private Transform dog;
	private Transform Cat;
	public AudioClip catclip;
	private AudioSource audiosource;
	public AudioClip audioVictory;
	public AudioClip audiofail;

	public AudioClip getHit;
	private bool isonground;
	private bool gameisover;
	private Transform archer;
	private Transform bow;
    /// <summary>
    /// Set to 0 when the trap is hit, and the coin script gives nothing to a dog whose life is 0.
    /// </summary>
    public int life=1;

	private Text goldtext;
    private Transform trap;
	private GameObject end_Camera;
	public GameObject goodDog;
	public GameObject goodDogC;
	// Use this for initialization
	void Start () {
		audiosource=GetComponent<AudioSource>();
		gameisover=false;
		archer=GameObject.Find("Archer").transform;
		bow=archer.Find("Longbow");
		CutRope_GoldIncrease.gold=PlayerPrefs.GetInt("Coin");
		goldtext=GameObject.Find("GoldText").transform.GetComponent<Text>();
		goldtext.text=CutRope_GoldIncrease.gold.ToString();
        trap = GameObject.Find("xianjing").transform;
        aim = GameObject.Find("Aim").transform;
		end_Camera=GameObject.Find("EndCamera");
		if(end_Camera!=null)
		{
		end_Camera.SetActive(false);
		}

	
	}
	
	// Update is called once per frame
	void Update () {
		
		if(gameisover==false)
		{
			GetComponent<Rigidbody>().useGravity=true;
			GetComponent<Rigidbody>().mass=5;	
			transform.position+=new Vector3(0,0.1f,0);
			transform.position-=new Vector3(0,0.1f,0);
		}
	}
	void OnCollisionEnter(Collision collisionInfo ) {
		
		// On the win path the dog is frozen, the trap stops and Winning unlocks the next level.
		// The gameplay dog is then swapped for a copy of goodDog playing its victory animation.
		if (collisionInfo.transform.tag == "ground" && !gameisover)
		{
			Destroy(GameObject.Find("Aim"));
			print("victory");
			GetComponent<Rigidbody>().constraints= RigidbodyConstraints.FreezeAll;
			isonground=true;
			GetComponent<Rigidbody>().isKinematic=true;
            trap.GetComponent<CutRope_TrapMove>().enabled = false;
			bow.GetComponent<CutRope_ShootArrow>().enabled=false;
			bow.gameObject.SetActive(false);
		
		
			CardboardHead cardhead=GameObject.Find("Gyro").GetComponent<CardboardHead>();
			if(cardhead!=null)
				cardhead.enabled=false;
		
		
			GameObject.Find("Archer").GetComponent<AudioSource>().PlayOneShot(audioVictory);
			Invoke("showgamevictory",3f);


			end_Camera.SetActive(true);
			
			// iTween moves the end camera over 3 seconds to 1.2 units above the landing point and
			// 3.5 units further along z.
			iTween.MoveTo(end_Camera,new Vector3(transform.position.x,transform.position.y+1.2f,transform.position.z+3.5f),3);
			GameObject.Find("Archer").GetComponent<CutRope_Selectscene>().Winning();
			gameisover=true;
			goodDogC=Instantiate(goodDog,transform.position,GameObject.Find("shoot").transform.rotation);
			goodDogC.GetComponent<Animator>().Play("victory");
			gameObject.SetActive(false);
			Destroy(GameObject.Find("Aim"));
		}
		else if (collisionInfo.transform.tag == "trap" && !isonground &&!gameisover) 
		{
			life=0;


			audiosource.PlayOneShot(getHit);
			bow.GetComponent<CutRope_ShootArrow>().enabled=false;
			bow.gameObject.SetActive(false);
			CardboardHead cardhead=GameObject.Find("Gyro").GetComponent<CardboardHead>();
			if(cardhead!=null)
				cardhead.enabled=false;
			print("fail"+collisionInfo.transform.name);
			transform.GetChild(0).GetComponent<Animator>().Play("defeat");
			audiosource.PlayOneShot(audiofail);
			Invoke("showgamefail",3f);
			
			end_Camera.SetActive(true);
			iTween.MoveTo(end_Camera,new Vector3(transform.position.x,1.6f,64),3);
			
			gameisover=true;
			Destroy(GameObject.Find("Aim"));
		}
	}
	private void showgamefail()
	{
		fail.SetActive(true);
	}
	private void showgamevictory()
	{
		victory.SetActive(true);
		// The last level has no next level, so its button is hidden and the menu button is moved
		// to (-8, -121).
		if(CutRope_Loadscene.level==10)
		{
			victory.transform.Find("NextLevel").gameObject.SetActive(false);
			victory.transform.Find("backmenu").transform.localPosition=new Vector3(-8f,-121,0);
		}
	}
}

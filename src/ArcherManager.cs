/*
 * Drives one archer enemy: it moves its parent toward -z until it passes a stop depth, then
 * switches to an aiming animation. Callbacks reached by name (StartHit, FinishHit, FinishShoot,
 * GetArrow, ReleaseArrow) pause movement, draw arrows and take tower HP. Hits arrive through
 * GetDamage as "Part#damage" strings that add coins and subtract HP. At zero HP, Dead frees this
 * archer's slot in EnemyFactory.archerPos, pays out the coins and removes the parent after a
 * delay.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArcherManager : MonoBehaviour 
{

	public Transform KnightPar;
	
	private bool isWalking;

	/// <summary>
	/// Set on reaching stopPos, so FinishHit returns to aiming rather than walking.
	/// </summary>
	private bool onShootState;
	
	public GameObject[] arrows;
	
	public GameObject arrowAtHand;

	public AudioClip[] clip_damge;
	public AudioClip[] clip_dead;

	private float speed = 7;
	private float HP = 15;

	/// <summary>
	/// World z below which the archer stops to shoot; GoToPos sets it per slot, and FinishShoot
	/// sets -30 once the arrows run out.
	/// </summary>
	private int stopPos = 157;
	private int posIndex = 1;

	/// <summary>
	/// GetArrow counts this down and hides arrows[arrowCount], so arrows needs at least five
	/// entries.
	/// </summary>
	private int arrowCount = 5;

	private Norritec.UltimateTextDamage.UltimateTextDamageManager textManager;

	int coinCount;

	/// <summary>
	/// Cleared for 0.5 s after each accepted hit, so further hits in that window are ignored.
	/// </summary>
	bool damgeKey = true;

	void Start () 
	{
		if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "archer_garlevan24")
		{
			textManager = GameObject.Find("TextDamageManager_SCREENSPACE").GetComponent<Norritec.UltimateTextDamage.UltimateTextDamageManager>();

		}

		speed = LevelManager.archerSpeed;
		StartWarking();

		if (speed > 10)
		{
			GetComponent<Animator>().Play("Run");
		}
		else
		{
			GetComponent<Animator>().Play("Walk");
		}
	}
	void Update()
	{

		if(isWalking)
		{
			KnightPar.Translate(Vector3.back * speed * Time.deltaTime, Space.World);
		}

		// The speed != 0 test lets each branch fire only once, because both set speed to zero.
		if (transform.position.z < stopPos && speed != 0)
		{
			speed = 0;
			isWalking = false;
			onShootState = true;
			gameObject.GetComponent<Animator>().CrossFade("ARCH_ready_arrow_fromBack", 0.3f);
		}

		// With stopPos at -30, z passes -17 first, so an archer that is out of arrows ends here,
		// costing the tower one point before it is destroyed.
		if (transform.position.z < -17 && speed != 0)
		{
			speed = 0;
			ArcherController.towerHP -= 1;
			if (ArcherController.towerHP < 0)
			{
				ArcherController.towerHP = 0;
			}

			GameObject.Find("TowerHP").GetComponent<Text>().text = ArcherController.towerHP + "%";
			Destroy(transform.parent.gameObject);
		}
	}

	void StartWarking()
	{
		isWalking = true;		
	}

	void Dead()
	{
		// Frees the slot claimed in EnemyFactory.CreateEnemy so the next archer can take it.
		EnemyFactory.archerPos[posIndex] = 0;
		EnemyFactory.archerCount --;

		ArcherController.coin += coinCount;
		GameObject.Find("Coin").GetComponent<Text>().text = ArcherController.coin.ToString();
		
		Destroy(transform.parent.gameObject, 15);
		BroadcastMessage("CloseCollider");
		isWalking = false;
		gameObject.GetComponent<Animator>().Play("Dead");
		
		GetComponent<AudioSource>().clip = clip_dead[Random.Range(0, clip_dead.Length)];
		GetComponent<AudioSource>().Play();
		KnightPar.parent = null;
		ArcherController.killEnemyCount ++;
	}

	void Damage()
	{

	}

	/// <summary>
	/// Sent by EnemyFactory after spawning; index 1 to 4 maps to a stop depth, and any other index
	/// keeps the default of 157.
	/// </summary>
	void GoToPos(int index)
	{
		posIndex = index;
		if (index == 1)
		{
			stopPos = 91;
		}
		else if (index == 2)
		{
			stopPos = 116;
		}
		else if (index == 3)
		{
			stopPos = 135;
		}
		else if (index == 4)
		{
			stopPos = 157;
		}

		print("Go to Pos" + index);
	}

	void GetDamage(string str)
	{
		if (damgeKey)
		{
			Invoke("ActiveKey", 0.5f);
			damgeKey = false;
			ArcherController.shootOnTargetCount ++;
			string[] newstr = str.Split('#');

			if (newstr[0] == "Head")
			{
				coinCount += 10;
			}
			else if (newstr[0] == "Body")
			{
				coinCount += 4;
			}
			else if (newstr[0] == "Hand")
			{
				coinCount += 5;
			}
			else if (newstr[0] == "Leg")
			{
				coinCount += 2;
			}
				
			// Example: "Head#3" adds 10 coins, shows "-30" and takes HP from 15 to 12.
			int damageDeal = int.Parse(newstr[1]);
			if (textManager != null)
			{
				textManager.Add("-" + (damageDeal * 10).ToString(), transform.parent, "default");
			}
			HP -= damageDeal;

			if (HP <= 0)
			{
				Dead();
				iTween.ShakeRotation(Camera.main.gameObject, new Vector3(2f, 2f, 1), 0.3f);
			}
			else
			{
				iTween.ShakeRotation(Camera.main.gameObject, new Vector3(1f, 1f, 0.5f), 0.3f);
				GetComponent<AudioSource>().clip = clip_damge[Random.Range(0, clip_damge.Length)];
				GetComponent<AudioSource>().Play();
				GetComponent<Animator>().Play("Hit");
			}
		}
	}

	void ActiveKey()
	{
		damgeKey = true;
	}

	void StartHit()
	{
		isWalking = false;
	}
	void FinishHit()
	{
		isWalking = true;
		if(onShootState)
		{
			
			gameObject.GetComponent<Animator>().CrossFade("ARCH_ready_arrow_fromBack", 0.3f);
		}
		else
		{
			gameObject.GetComponent<Animator>().CrossFade("Walk", 0.3f);
		}
	}
	
	void FinishShoot()
	{
		ArcherController.towerHP -= 1;
		if (ArcherController.towerHP < 0)
		{
			ArcherController.towerHP = 0;
		}

		GameObject.Find("TowerHP").GetComponent<Text>().text = ArcherController.towerHP + "%";

		// arrowCount reaches 0 after five GetArrow calls; the archer then walks on at level speed
		// toward the tower.
		if (arrowCount != 0)
		{
			GetComponent<Animator>().Play("ARCH_sword_combat_mode");
			transform.localPosition = new Vector3(transform.localPosition.x, 0, transform.localPosition.z);
			transform.eulerAngles = new Vector3(0, 0, 0);
		}
		else
		{
			stopPos = -30;
			GetComponent<Animator>().Play("Walk");
			StartWarking();
			onShootState = false;
			speed = LevelManager.archerSpeed;
		}
	}

	void GetArrow()
	{
		if (arrowCount < 1)
		{
			
		}
		else
		{
			arrowCount --;
			arrowAtHand.GetComponent<MeshRenderer>().enabled = true;
			arrows[arrowCount].SetActive(false);
		}
	}

	void ReleaseArrow()
	{
		arrowAtHand.GetComponent<MeshRenderer>().enabled = false;
	}
}

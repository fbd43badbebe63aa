/*
 * Handles a bow shot from the bow controller's pull, hold and release flags. Pulling takes an
 * arrow from a pool and nocks it, holding draws it back, and releasing gives it physics, a trail
 * and an ArrowAction whose power scales with the draw. The pullDown and pullUp latches limit each
 * event to once per shot, and the open, put and idle bow animations play from flags set during
 * input.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ShootArrow : MonoBehaviour {

	BulletPool arrowPools;
	GameObject arrowPre;
	Transform shootPos;
	GameObject arrowInstantiate;
	public Animation anim;
	bool pullDown = true;
	bool pullUp = true;
	bool isOpen;
	bool isKeep;
	bool isPut;
	float power;
	float damage;
	float precision;
	float pullSpeed;
	float pullDistance;
	bool isShoot;
	GameUI ui;

	void Start () {
		// The scene object named Arrow becomes the pool's source and then carries the hit camera:
		// it loses its trail and collision script and gains ArrowMovie.
		GameObject.Find("Arrow").transform.Find("trail").gameObject.SetActive(false);
		arrowPre = GameObject.Find("Arrow");
		arrowPools = new BulletPool(10, arrowPre);
		Destroy(arrowPre.transform.Find("trail").gameObject);
		Destroy(arrowPre.GetComponent<ArrowCollion>());
		arrowPre.AddComponent<ArrowMovie>();
		GameObject.Find("ArrowMoiveCamera").transform.parent = arrowPre.transform;
		shootPos = transform.Find("ShootPos");
		pullSpeed = 0.9f;
		pullDistance = 0;
		isShoot = false;
		power = PlayerModel.Instance.Power;
		damage = PlayerModel.Instance.Damage;
		precision = PlayerModel.Instance.Precision;

        ui = GameObject.Find("UICanvas").GetComponent<GameUI>();
		// Finds the Animation on the bow model that WeaponGenerate spawned, whose clone name ends
		// in a(Clone).
		anim = transform.Find(ReadWeapon.Instance.GetNum(PlayerModel.Instance.BowNum)+"a(Clone)").Find(ReadWeapon.Instance.GetNum(PlayerModel.Instance.BowNum)).GetComponent<Animation>();
    }

    void Update () {
        if (Animals_GameState._instance.gameSceneState == Animals_GameSceneState.isgaming && ui.isHaveArrow)
        {
			// Touches on UI elements do not drive the bow.
			if(EventSystem.current.IsPointerOverGameObject()){
				return;
			}

            if(BLECtrl_bow._instance.pullDown && pullDown)
            {
                pullDown = false;
                pullUp = true;
                isShoot = true;
                arrowInstantiate = arrowPools.GetPoolBullet();
                arrowInstantiate.transform.position = shootPos.position;
                arrowInstantiate.transform.eulerAngles = shootPos.eulerAngles;
                arrowInstantiate.transform.parent = shootPos;
				isOpen = true;
            }

            if(BLECtrl_bow._instance.keep && isShoot)
            {
                // The arrow draws back at 0.9 units per second up to a distance of 1, so a full
                // draw takes about 1.1 seconds.
                if(pullDistance < 1)
                {
                    arrowInstantiate.transform.Translate(Vector3.forward * -pullSpeed * Time.deltaTime);
                    pullDistance += pullSpeed * Time.deltaTime;
                }
                if(!isOpen)
                {
                    if(anim["open"].normalizedTime > 0.9f)
                    {
                        isKeep = true;
                    }
                }
            }

            if(BLECtrl_bow._instance.pullUp && pullUp && isShoot)
            {
                pullUp = false;
                pullDown = true;
                
                arrowInstantiate.AddComponent<Rigidbody>().useGravity = false;
                // Launch power scales with the draw: a half draw gives half of the player's Power.
                arrowInstantiate.AddComponent<ArrowAction>().InitInfo(power*pullDistance,damage,precision);
                arrowInstantiate.transform.Find("trail").GetComponent<TrailRenderer>().startWidth = 0.45f;
				arrowInstantiate.transform.Find("trail").gameObject.SetActive(true);
                // Detaches the arrow from the bow so it flies on its own.
                shootPos.DetachChildren();
                pullDistance = 0;
				ui.ReduceArrow();
				isShoot = false;

				isPut = true;
				isKeep = false;
            }
        }
        if(isOpen)
        {
            isOpen = false;
            anim.Play("open");
        }else if(isPut)
        {
            isPut = false;
            anim.Play("put");
        }else if(!isPut)
        {
            if(anim["put"].normalizedTime > 0.9f)
            {
                anim.Play("idle");
            }
        }
    }

    public float GetPower(){
        return power*pullDistance;
    }
}

/*
 * Runs the bow's draw-and-release cycle from the flags in DeadAwake_BLECtrl: a press takes an
 * arrow from a pool of ten and holds it at ShootPos, holding pulls it back up to about one unit,
 * and a release gives it a gravity-free Rigidbody and a DeadAwake_ArrowAction whose force scales
 * with the draw. All of it runs only in the isgaming state.
 */
using UnityEngine;

public class DeadAwake_ShootArrow : MonoBehaviour
{
    private BulletPool arrowPools;
    private GameObject arrowPre;
    private Transform shootPos;
    private GameObject arrowInstantiate;

    private bool isOpen;
    private bool isPut;
    private float power;
    private float damage;

    private float pullSpeed;
    private float pullDistance;
    private bool pullDown = true;
    private bool pullUp = true;
    private bool isShoot;
    private int ttt;
    // Start is called before the first frame update
    void Start()
    {
        arrowPre = GameObject.Find("Arrow");
        // The pool is built from the scene's Arrow before its DeadAwake_ArrowCollion is removed;
        // release calls SetFalse on that component of the pooled arrow, so pooled arrows must
        // carry it.
        arrowPools = new BulletPool(10, arrowPre);
        Destroy(arrowPre.GetComponent<DeadAwake_ArrowCollion>());
        arrowPre.SetActive(false);
        shootPos = transform.Find("ShootPos"); 
        pullSpeed = 1f;
        pullDistance = 0;
        isShoot = false;
        power = DeadAwake_PlayerDataCtrl._playerMold._playerPower;
        damage = DeadAwake_PlayerDataCtrl._playerMold._playerDamage;
        DeadAwake_PlayerAudio.instance.FindAudio("pull");
        DeadAwake_PlayerAudio.instance.FindAudio("shoot");
    }

    // Update is called once per frame
    void Update()
    {
        if (DeadAwake_GameState._instance._gameSceneState==DeadAwake_GameSceneState.isgaming)
        {
            if (DeadAwake_BLECtrl._instance.pullDown && pullDown)
            {
                // These local flags make each press and release act once, since BLECtrl's flags
                // stay set until the opposite input.
                pullDown = false;
                pullUp = true;
                isShoot = true;
                arrowInstantiate = arrowPools.GetPoolBullet();
                arrowInstantiate.transform.position = shootPos.position;
                arrowInstantiate.transform.eulerAngles = shootPos.eulerAngles;
                arrowInstantiate.transform.parent = shootPos;
                isOpen = true;
                DeadAwake_PlayerAudio.instance.PlayAuio("pull");
            }
            if (DeadAwake_BLECtrl._instance.keep && isShoot && pullDistance < 1f)
            {
                // pullSpeed is 1, so the arrow moves back one unit per second until pullDistance
                // reaches 1, possibly passing it slightly on the last frame.
                arrowInstantiate.transform.Translate(Vector3.forward * -pullSpeed * Time.deltaTime);
                pullDistance += pullSpeed * Time.deltaTime;
            }
            if (DeadAwake_BLECtrl._instance.pullUp && pullUp && isShoot)
            {
                pullUp = false;
                pullDown = true;
                arrowInstantiate.AddComponent<Rigidbody>().useGravity = false;
                // Force is power times draw: power 20 with a half-second hold gives about 10, and
                // holding a second or more gives about 20.
                arrowInstantiate.AddComponent<DeadAwake_ArrowAction>().InitInfo(power * pullDistance, damage);
                arrowInstantiate.GetComponent<DeadAwake_ArrowCollion>().SetFalse();
                // Unparents the arrow so it flies free of the bow.
                shootPos.DetachChildren();
                pullDistance = 0;
                isShoot = false;
                isPut = true;
                DeadAwake_PlayerAudio.instance.PlayAuio("shoot");
            }
        }
        if (isOpen)
        {
            isOpen = false;
        }
        else if (isPut)
        {
            isPut = false;
        }
    }
}

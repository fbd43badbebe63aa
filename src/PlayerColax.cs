/*
 * Drives the player's bow. Pressing the left mouse button (while ArCher_PlayerState reports
 * _isLog) starts aiming and builds charge in angerdeltaTime. Releasing fires an arrow only if the
 * charge exceeds the bow's ShootData. HeroStateCol runs each frame on m_heroState through idle,
 * read, rshort and death, playing the matching animation. Damage from triggers, BeHit or
 * PetrifyAtk lowers playerStates.remhp; at 0 or below the camera tweens to DeathTransPoint and
 * game over is called.
 */
using UnityEngine;
using DG.Tweening;

public class PlayerColax : MonoBehaviour {
    /// <summary>
    /// Set in Awake, so other scripts reach the last awakened instance.
    /// </summary>
    public static PlayerColax _instance;
    private void Awake() {
        _instance = this;
    }
    /// <summary>
    /// 射击起点
    /// </summary>
    public Transform RayPoint;
    /// <summary>
    /// 弓箭预制件
    /// </summary>
    public GameObject gongjinaPafbs;
    private playerStates m_playerStates;
    /// <summary>
    /// 玩家拿的弓ID
    /// </summary>
    public int m_bowid;
    /// <summary>
    /// 动画
    /// </summary>
    private Animation m_animator;
    /// <summary>
    /// 状态
    /// </summary>
    public heroState m_heroState;

    /// <summary>
    /// 机械人动画计时
    /// </summary>
    public float animationTimer;
    public float shortAnimationTimer;
    public Transform AimeTransPoint;
    public Transform LossenTransPoint;
    public Transform DeathTransPoint;
    /// <summary>
    /// 当前蓄力时间；
    /// </summary>
    public float angerdeltaTime;
    /// <summary>
    /// 最大蓄力时间；
    /// </summary>
    public float angerMax;
    /// <summary>
    /// 当弓出来时，扣除蓄力计算
    /// </summary>
    public float ShootData;
    /// <summary>
    /// 准备射击时间
    /// </summary>
    private float readtime;
    /// <summary>
    /// 开镜时间
    /// </summary>
    private float aimat;
    public Transform camraInfo;
    /// <summary>
    /// 胜利弹窗
    /// </summary>
    public GameObject victory;
    /// <summary>
    /// 死亡弹窗
    /// </summary>
    public GameObject defeat;
    /// <summary>
    /// 石化伤害
    /// </summary>
    private float petrifHrntNum;
	// Use this for initialization
	void Start () {
        // Time scale is global and carries over from earlier scenes, so it is reset when play
        // starts.
        Time.timeScale = 1;
        m_animator = GetComponent<Animation>();
          m_heroState = heroState.idle;
        // Start needs an object tagged Player with playerStates, and a Canvas containing levlevCol
        // and GameOverUI/bg; the panels found here replace any inspector values.
        m_playerStates = GameObject.FindGameObjectWithTag("Player").GetComponent<playerStates>();
        SetPerspectiveIdle();
        victory = GameObject.Find("Canvas").transform.Find("levlevCol").gameObject;
        defeat = GameObject.Find("Canvas").transform.Find("GameOverUI").Find("bg").gameObject;
    }
	
	// Update is called once per frame
	void Update () {
        if (Input.GetMouseButtonDown(0) && ArCher_PlayerState.Instance._isLog) {
            LDOWN();
        }
        if (Input.GetMouseButtonUp(0) && ArCher_PlayerState.Instance._isLog) {
            LUP();
        }
        HeroStateCol();
    }

    public void LDOWN() {
        // Aiming can begin only from idle or randIdle, so clicks during a release or after death
        // are ignored.
        if (m_heroState==heroState.idle|| m_heroState==heroState.randIdle) {
            SetPerspectiveAimed();
        }
    }

    public void LUP() {
        // A release while aiming moves to rshort, where HeroStateCol decides whether a shot is
        // fired.
        if (m_heroState==heroState.read || m_heroState == heroState.randIdle) {
            m_heroState = heroState.rshort;
        }
    }

    /// <summary>
    /// 被击中检查
    /// </summary>
    /// <param name="other"></param>
    private void OnTriggerEnter(Collider other) {
        // Only colliders tagged Enemy that carry FireCol do damage, using that FireCol's attack
        // value.
        if (other.tag == "Enemy"&&other.GetComponent<FireCol>()!=null) {
            BeHit(other.GetComponent<FireCol>().attack);
        }
    }

    /// <summary>
    /// 击中处理
    /// </summary>
    /// <param name="_hitattack"></param>
    public void BeHit(float _hitattack) {
        // The hit sound and the screen flash play even after death; only the HP loss is skipped
        // then.
        transform.GetComponent<AudioSource>().Play();
        GameObject.Find("Canvas").transform.Find("GetHitImage").GetComponent<Dragon_MainGetHit>().GetHit();
        if (m_heroState!=heroState.death) {

            // 判断当前剩余血量，触发死亡
            m_playerStates.remhp -= _hitattack;
            HeroBar._instance.UpdateHpBar();
            // remhp of exactly 0 also counts as death.
            if ( m_playerStates.remhp<=0) {
                SetHeroDeathState();
            }
        }
    }

    /// <summary>
    /// 死亡计算
    /// </summary>
    private void SetHeroDeathState() {
        // The camera moves and turns to DeathTransPoint over 6 seconds, and GameOverCall runs when
        // the rotation tween completes.
        camraInfo.DOMove(DeathTransPoint.position,6);
        camraInfo.DORotate(DeathTransPoint.eulerAngles, 6).OnComplete(()=> {
            Singleton<GameOverUI>._instance.GameOverCall();
        });
        Anger._instance.CloseAngerShow();
        DoStar._instance.StarHead();
        // Keeps only the body's yaw, levelling pitch and roll over 2 seconds.
        transform.DORotate(new Vector3(0,transform.localEulerAngles.y,0),2);
        camraInfo.localEulerAngles =Vector3.zero;
        // With animationTimer at 0, HeroStateCol cross-fades to the death animation once, on the
        // next frame.
        animationTimer = 0;
        m_heroState = heroState.death;
        animationTimer = 0;
    }

    /// <summary>
    /// 瞄准模式
    /// </summary>
    private void SetPerspectiveAimed() {
       m_animator.CrossFade("aim", 0);
        // The bag's current bow becomes m_bowid, which InitGongJian later passes to the arrow.
        BowMes bowMes = BagCol._instance.GetNowBow();
        MussicCol._instance.PlayLgMussic(m_bowid,transform.position);
        m_heroState = heroState.read;
        m_bowid = bowMes.m_id;
        Anger._instance.ShowAnger();
        // aimat, set by SetShootParam, is the duration given to the aiming effect.
        DoStar._instance.StarShow(aimat);
    }

    private void FuncD() {
            if (m_heroState == heroState.read) {
            // Turns the camera to the player's own local rotation over aimat seconds, only while
            // still aiming.
            camraInfo.DORotate(transform.localEulerAngles, aimat).OnComplete(setpCrosscol);
        }
    }

    private void setpCrosscol() {
        if (m_heroState == heroState.read) {
        }
    }

    /// <summary>
    /// 待机模式
    /// </summary>
    private void SetPerspectiveIdle() {
        Anger._instance.CloseAngerShow();
        DoStar._instance.StarHead();
        animationTimer = 0;
    }
    /// <summary>
    /// 状态检查
    /// </summary>
    private void HeroStateCol() {
        if (m_heroState==heroState.idle) {
            // The cross-fade runs only on the first idle frame: animationTimer is 0 on entry,
            // because SetPerspectiveIdle and the shot path reset it, and it grows afterward.
            if (animationTimer<=0) {
                m_animator.CrossFade("idle", 0.3f);
            }
            animationTimer += Time.deltaTime;
        } else if (m_heroState == heroState.read) {
            // Charge grows by frame time for as long as the button is held; angerMax is only
            // passed on to the display here.
            angerdeltaTime += Time.deltaTime;
            Anger._instance.UpdateAngerShow(angerdeltaTime,angerMax, ShootData);
        } else if (m_heroState == heroState.rshort) {
            // Runs on every rshort frame, keeping the charge display closed and animationTimer at
            // 0 so idle restarts its animation.
            SetPerspectiveIdle();
            // Too little charge cancels the shot. Charge restarts at 1 after each cancel or shot,
            // so with ShootData 1.5 a 0.3 s hold (charge 1.3) is cancelled and a 0.8 s hold
            // (charge 1.8) fires.
            if (angerdeltaTime <= ShootData){
                angerdeltaTime = 1f;
                m_heroState = heroState.idle;
                return;
            }

            // The arrow fires on the first rshort frame; once 0.2 seconds have passed, the state
            // returns to idle and the timers reset.
            if (shortAnimationTimer<=0) {
                //肯定发射时更新;
                BagCol._instance.BowShootUpdate();
                InitGongJian();
                m_animator.Play("shot");
            } else if (shortAnimationTimer >= 0.2f) {
                m_heroState = heroState.idle;
                shortAnimationTimer = 0;
                animationTimer = 0;
                angerdeltaTime = 1f;
                return;
            }
            shortAnimationTimer += Time.deltaTime;
        }else if (m_heroState==heroState.death) {
            if (animationTimer <= 0) {
                m_animator.CrossFade("death", 0);
            }
            animationTimer += Time.deltaTime;
        }
    }
    /// <summary>
    /// 流出弓箭
    /// </summary>
    private void InitGongJian() {
        GameObject arrow = Instantiate(gongjinaPafbs);
        MussicCol._instance.PlayShootMussic(arrow.transform.position);
        // Parenting to RayPoint with zero offset, identity rotation and unit scale starts the
        // arrow exactly at the shot origin and aligned with it.
        arrow.transform.SetParent(RayPoint);
        arrow.transform.localPosition = Vector3.zero;
        arrow.transform.localRotation = Quaternion.identity;
        arrow.transform.localScale = Vector3.one;
        // Arrow damage is the charge plus the player's extra attack; for example, charge 1.8 and
        // extraattack 5 give 6.8.
        arrow.GetComponent<BowMov>().SetData(angerdeltaTime+ m_playerStates.extraattack, m_bowid);
    }

    public void SetShootParam(int _bowid) {
        // The bow id must exist in BowDataCol, since its fields are read without a check.
        Bow_player bow_Player = BowDataCol._instance.GetBowInfo(_bowid);
        m_bowid = _bowid;
        readtime = bow_Player.bow_readtime;
        aimat = bow_Player.bow_aimat;
        // ShootData is the charge a release must exceed to fire an arrow.
        ShootData = bow_Player.bow_ShootData;
    }

    public void PetrifyAtk() {
        // UIPetrifyFadeShow gets a callback that applies petrifHrntNum (20) through BeHit, so the
        // usual death check still applies.
        petrifHrntNum = 20;
        Singleton<UIPetrifyFadeShow>._instance.OpenFadeLoop(()=> {
            BeHit(petrifHrntNum);
        }, petrifHrntNum);
    }
}

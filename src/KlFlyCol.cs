/*
 * Runs one dragon enemy as a per-frame state machine in KlStateCol. It starts in readfly, rising
 * with AI and physics off, then hands movement to the flight and AI components in handfly. When it
 * is within minAttackDistance of the target and not on cooldown, it may switch to a fire-breath
 * (fireAtk) or a charged fire-cone (firepichak) attack, with AI disabled for the attack. Hits from
 * "Bullete" colliders go through SetBuffProperty and BeHit, and may add damage-over-time buffs
 * that DetectionHitBuff ticks each frame. AnimationTimer is shared by every timed state and reset
 * on each transition, and myMather's nowDisposableSpitfire counter goes up in FireInit and down in
 * FireLaunch.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// 飞龙基本属性
/// </summary>
public class KlFlyCol : MonoBehaviour
{
    /// <summary>
    /// 是否被计算
    /// </summary>
    private bool hitDet;
    /// <summary>
    /// buff状态
    /// </summary>
    public HitBuffState buffstate_m_Hitbuffstate;
    /// <summary>
    /// 基础速度
    /// </summary>
    private float mnormspeed;
    /// <summary>
    /// buff链表
    /// </summary>
    private System.Collections.Generic.List<buffstr> bufflist;
    /// <summary>
    /// Picks the attack in handfly: boos chooses randomly between fireAtk and firepichak, fire
    /// always uses firepichak, normal always uses fireAtk.
    /// </summary>
    public DragonType mdragontype;
    /// <summary>
    /// 名字
    /// </summary>
    public string mname;
    /// <summary>
    /// 状态显示
    /// </summary>
    private string stateshow;
    /// <summary>
    /// 伤害
    /// </summary>
    private string zchrunt;
    /// <summary>
    /// ui跟踪的玩家Trans
    /// </summary>
    private Transform playertrans;
    /// <summary>
    /// 动作状态
    /// </summary>
    public KlState m_klKlstate;
    /// <summary>
    /// 动作播放器
    /// </summary>
    private Animation m_animation;
    /// <summary>
    /// 飞行动作片段
    /// </summary>
    public string FlyAnimationName;
    /// <summary>
    /// 攻击动作片段
    /// </summary>
    public string FireAnimationAttackName;
    /// <summary>
    /// 受击
    /// </summary>
    public string BehitAnimtionName;
    /// <summary>
    /// 死亡动作片段
    /// </summary>
    public string DethAnimtionName;
    /// <summary>
    /// 动作片段计时器
    /// </summary>
    public float AnimationTimer;
    /// <summary>
    /// 飞行动作准备时间
    /// </summary>
    public float FlyReadTime;
    /// <summary>
    /// 飞行动作增加速度
    /// </summary>
    public float FlyAddDele;
    /// <summary>
    /// 攻击动作待机时间
    /// </summary>
    public float FireAnimationTime;
    /// <summary>
    /// 受击动作待机时间
    /// </summary>
    public float BeHitAnimationTime;
    /// <summary>
    /// 死亡动作待机时间
    /// </summary>
    public float DeathAnimationTime;
    /// <summary>
    /// 触发行动最小距离
    /// </summary>
    public float minAttackDistance;
    /// <summary>
    /// 火锥吸取技能
    /// </summary>
    public string firepichakanimationname;
    /// <summary>
    /// Total length in seconds of the firepichak state; the fireball is spawned and launched once
    /// AnimationTimer passes 80% of it.
    /// </summary>
    public float firepichaktime;
    /// <summary>
    /// Time gathered since the last firepichak damage tick on the player; reset to 0 on each tick.
    /// </summary>
    private float firepickhurtTimer;
    public float firepickhurtfrequency;
    public float firepichakhurt;
    public Transform firepichaktrans;
    public GameObject firepichakpafbe;
    /// <summary>
    /// The charge effect spawned by InitFirepichak; destroyed when firepichak ends or when BeHit
    /// runs.
    /// </summary>
    public GameObject firegoinfo;
    /// <summary>
    /// Set once the 80% fireball has been fired, so firepichak launches only one per use; cleared
    /// when the state ends.
    /// </summary>
    private bool isfiregoinfo;
    /// <summary>
    /// Attack cooldown length; after each expiry it is re-rolled with the int overload of
    /// Random.Range, giving 10 to 19 seconds.
    /// </summary>
    public float KoLPhCD;
    public float KolPhCdTimer;
    /// <summary>
    /// True from the moment an attack is chosen until the cooldown in KlPhCdUpdateDec runs out;
    /// while true, handfly starts no new attack.
    /// </summary>
    public bool KlIsPh;
    /// <summary>
    /// 攻击力
    /// </summary>
    public int attack;
    /// <summary>
    /// 血量
    /// </summary>
    public float m_maxhp;

    /// <summary>
    /// Remaining HP, lowered by BeHit; once it is 0 or below, DeleteMy runs.
    /// </summary>
    public float m_rehp;
    /// <summary>
    /// 防御力
    /// </summary>
    public float defnuml;
    /// <summary>
    /// 死亡后给玩家增加经验值
    /// </summary>
    public int m_gaingrade;
    /// <summary>
    /// 防御护罩
    /// </summary>
    public PoisionBinding mAvatar;
    /// <summary>
    /// 碎片特效预制
    /// </summary>
    public GameObject frazionePafbe;
    /// <summary>
    /// 火焰预制
    /// </summary>
    public GameObject firePafb;
    /// <summary>
    /// 攻击位置
    /// </summary>
    public Transform fireRay;
    /// <summary>
    /// 发炮
    /// </summary>
    private bool fires;
    /// <summary>
    /// 父类管理器
    /// </summary>
    public NeskKongLong myMather;
    /// <summary>
    /// 飞控
    /// </summary>
    private NetFighter_FlightSystem flightSys;
    /// <summary>
    /// AI控制器
    /// </summary>
    private NetFighter_AIController AiCol;
    /// <summary>
    /// Looked up in Start and used by DeleteMy for the death sound.
    /// </summary>
    private MussicAudioPlay m_mussicaudioplay;
    /// <summary>
    /// 播放计时器
    /// </summary>
    private float playtimer;
    /// <summary>
    /// 播放CD
    /// </summary>
    public float playcd;
    /// <summary>
    /// Tag used in Start to find the target transform used for distance checks, aiming and fireball
    /// launches; firepichak damages PlayerColax only when that target's tag is "Player".
    /// </summary>
    public string attacktarget;
    /// <summary>
    /// AI行为配置
    /// </summary>
    public FlyAi mflyai;

    // Use this for initialization
    private void Start()
    {
        // The list must exist before the first trigger hit, because SetBuffProperty and
        // DetectionHitBuff both read it.
        bufflist = new System.Collections.Generic.List<buffstr>();
        m_animation = GetComponent<Animation>();
        m_klKlstate = KlState.readfly;
        // If no object carries this tag, reading .transform on the null result throws, so the
        // target has to be in the scene when this starts.
        playertrans = GameObject.FindGameObjectWithTag(attacktarget).transform;
        flightSys = gameObject.GetComponent<NetFighter_FlightSystem>();
        AiCol = gameObject.GetComponent<NetFighter_AIController>();
        // Keeps the AI off and the Rigidbody kinematic during readfly, so the upward Translate in
        // KlStateCol moves the body without physics acting on it.
        CloseAiSprite();
        KlIsPh = false;
        m_mussicaudioplay = GetComponent<MussicAudioPlay>();
        if (flightSys != null)
        {
            // The base speed is cached so the freeze buff can put it back when it ends.
            mnormspeed = flightSys.Speed;
        }
    }

    // Update is called once per frame
    private void Update()
    {
        KlStateCol();
        KlPhCdUpdateDec();
        DetectionHitBuff();
        // If the dragon drifts 1000 units or more from the target outside "MenuScenes", it is
        // removed through DeleteMy; that sets the state to death, so this check runs only once.
        if (m_klKlstate != KlState.death && Vector3.Distance(transform.position, playertrans.position) >= 1000)
        {
            //你在战斗场景清理无效对象
            if ((SceneManager.GetActiveScene().name != "MenuScenes"))
            {
                DeleteMy();
            }
        }
    }

    private void OnTriggerEnter(Collider collision)
    {
        if (collision.tag == "Bullete")
        {
            // Plays a hit sound from a scene object found by name and a second one through
            // MussicCol before the bullet is checked for a BowMov.
            GameObject.Find("DragonGetHitAudio").GetComponent<AudioSource>().Play();
            MussicCol._instance.PlayBeHitAudio(transform.position);
            BowMov _mb = null;
            _mb = collision.GetComponent<BowMov>();
            if (_mb != null)
            {
                SetBuffProperty(_mb);
            }
        }
    }

    /// <summary>
    /// 删除自己
    /// </summary>
    public virtual void DeleteMy()
    {
        // Adds 10 to a score counter kept in PlayerPrefs, which persists across sessions.
        PlayerPrefs.SetInt("WalMarScore_dragon", PlayerPrefs.GetInt("WalMarScore_dragon") + 10);
        m_mussicaudioplay.PlayDeathAudio();
        //添加经验值
        GameCol._instance.AddGradeShow(m_gaingrade);
        BagCol._instance.AddConint(m_gaingrade);
        //死亡提示
        HPbarShow._instance.ShowDeth();
        CloseAiSprite();
        // After CloseAiSprite makes the body kinematic, this lets physics move it again while the
        // death animation plays.
        GetComponent<Rigidbody>().isKinematic = false;
        m_klKlstate = KlState.death;
        m_animation.CrossFade(DethAnimtionName);
        // The 7-second delay gives the death animation time to play before the object is removed;
        // the manager is told right away.
        Destroy(gameObject, 7f);
        if (myMather != null) myMather.Remover(gameObject);
    }

    /// <summary>
    /// 开启Ai
    /// </summary>
    private void OpenAiSprite()
    {
        if (mflyai != null)
        {
            mflyai.enabled = true;
        }
        if (AiCol != null)
        {
            // The flight system and the Rigidbody are switched only when an AI controller exists;
            // mflyai is switched on its own.
            flightSys.enabled = true;
            AiCol.enabled = true;
            GetComponent<Rigidbody>().isKinematic = false;
        }
    }

    /// <summary>
    /// 设置buff状态并计算子弹
    /// </summary>
    /// <param name="_bow"></param>
    void SetBuffProperty(BowMov _bow)
    {
        Bow_player bowinfo = _bow.Bowattribute;
        // The bullet's direct damage applies first, whatever the bow type; the buff logic below is
        // extra.
        BeHit(_bow.m_hurt);

        //非弓弩类计算buff
        if (bowinfo.m_BowType != BowType.bow_item && bowinfo.m_BowType != BowType.bow_Wide)
        {

            bool isNewBuff = true;
            foreach (buffstr item in bufflist)
            {
                // A hit from a bow whose id already has a buff resets both of that buff's
                // counters, so its full duration starts again instead of stacking.
                if (item.buffid == bowinfo.m_id)//继续计时buff
                {
                    item.bufftimerdleatSet(0);//重新计算
                    item.buff_EndDeintSet(0);
                    isNewBuff = false;
                    break;
                }
            }

            if (isNewBuff)
            {//开启新的持续buff
                // A new buff copies its tick effect, effect lifetime, duration, tick interval,
                // damage range and id from the bow's attributes.
                buffstr buff = new buffstr();
                buff.m_hruntEffects = bowinfo.hruntEffects;
                buff.m_Endurance = bowinfo.Endurance;
                buff.buff_timeofduration = bowinfo.bow_ContinuedTime;
                buff.buff_frequency = bowinfo.bow_TakeeffectTime;
                buff.buff_BowHim = _bow.Bowattribute.bow_Hurt;
                buff.buff_stareccetname = bowinfo.StarefecctName;
                buff.buff_endeccetname = bowinfo.EndefecctName;
                buff.buff_EndDeint = 0;
                buff.buff_timerdleat = 0;
                buff.buffid = bowinfo.m_id;
                buff.maxhrut = bowinfo.bow_maxHurt;
                bufflist.Add(buff);
            }
            // Turns on per-frame buff processing in DetectionHitBuff.
            hitDet = true;
        }
        else//特殊攻击类型子弹
        {
            stateshow = string.Empty;
        }

    }

    /// <summary>
    /// 检测受击buff
    /// </summary>
    private void DetectionHitBuff()
    {
        if (hitDet)
        {
            for (int i = 0; i < bufflist.Count; i++)
            {
                // Advances this buff's tick timer; each time it reaches buff_frequency, the timer
                // resets and one damage tick fires.
                bufflist[i].bufftimerdleatadd();
                if (bufflist[i].buff_timerdleat >= bufflist[i].buff_frequency)
                {
                    bufflist[i].bufftimerdleatSet(0);
                    // Advances the counter that is compared with buff_timeofduration to end the
                    // buff.
                    bufflist[i].buff_EndDeintAdd();
                    // Tick damage is a random float between buff_BowHim and maxhrut, then reduced
                    // by defence inside BeHit.
                    BeHit(UnityEngine.Random.Range(bufflist[i].buff_BowHim, bufflist[i].maxhrut));
                    // The tick effect is loaded from Resources under "Effect/", attached to the
                    // dragon and destroyed after m_Endurance seconds; if no prefab is found,
                    // nothing is spawned.
                    GameObject effect = Resources.Load<GameObject>("Effect/" + bufflist[i].m_hruntEffects);
                    if (effect != null)
                    {
                        GameObject goinfo = Instantiate(effect);
                        goinfo.transform.SetParent(transform);
                        goinfo.transform.localEulerAngles = Vector3.zero;
                        goinfo.transform.localPosition = Vector3.zero;
                        goinfo.transform.localRotation = Quaternion.identity;
                        goinfo.transform.localScale = Vector3.one;
                        Destroy(goinfo, bufflist[i].m_Endurance);
                    }
                    // Buff id 1006 sets flight speed to 1 on every tick; the cached speed is
                    // restored when the buff ends.
                    if (bufflist[i].buffid == 1006)//冰冻减速
                    {
                        if (flightSys != null)
                        {
                            flightSys.Speed = 1;
                        }
                    }

                }
                string statehint = string.Empty;
                //buff提示状态
                switch (bufflist[i].buffid)
                {
                    case 1002:
                        statehint = "中毒";
                        break;
                    case 1003:
                        statehint = "灼烧";
                        break;
                    case 1005:
                        statehint = "感电";
                        break;
                    case 1006:
                        statehint = "冰冻";
                        break;
                }
                // stateshow is overwritten for each buff, so the text describes the last buff in
                // the list; for example, id 1003 with duration 5 and counter 2 gives "灼烧状态剩余3S结束".
                stateshow = statehint + "状态" + "剩余" + (bufflist[i].buff_timeofduration - bufflist[i].buff_EndDeint) + "S结束";
                //终止buff
                if (bufflist[i].buff_EndDeint >= bufflist[i].buff_timeofduration)
                {
                    if (bufflist[i].buffid == 1006)//冰冻恢复
                    {
                        if (flightSys != null)
                        {
                            flightSys.Speed = mnormspeed;
                        }
                    }
                    bufflist.Remove(bufflist[i]);

                    // When no buffs are left, ticking stops until a new buff-giving hit.
                    if (bufflist.Count < 1)//buff链表解除计数
                    {
                        hitDet = false;
                    }
                }
            }
        }

    }

    /// <summary>
    /// 火炮初始化
    /// </summary>
    void FireInit()
    {
        if (myMather != null)
        {
            // Counts fireballs held but not yet launched, which the manager compares with
            // maxDisposableSpitfire.
            myMather.nowDisposableSpitfire++;
        }
        GameObject fire = Instantiate(firePafb);
        fire.GetComponent<FireCol>().attack = attack;
        // The fireball is parented to fireRay so it stays at the attack point until FireLaunch
        // releases it.
        fire.transform.SetParent(fireRay);
        fire.transform.localEulerAngles = Vector3.zero;
        fire.transform.localPosition = Vector3.zero;
        fire.transform.localRotation = Quaternion.identity;
        fire.transform.localScale = Vector3.one;
    }

    void FireLaunch()
    {
        if (mAvatar != null)
        {
            mAvatar.Closealert();
        }
        // FireLaunch releases only the first child of fireRay, and only if there is one; it is
        // also called from BeHit, so a hit sends a held fireball early.
        if (fireRay.childCount > 0)
        {
            if (myMather != null)
            {
                myMather.nowDisposableSpitfire--;
            }
            fireRay.GetChild(0).GetComponent<FireCol>().Fire(playertrans);
        }
    }

    /// <summary>
    /// 关闭Ai
    /// </summary>
    private void CloseAiSprite()
    {
        if (mflyai != null)
        {
            mflyai.enabled = false;
        }
        if (AiCol != null)
        {
            flightSys.enabled = false;
            AiCol.enabled = false;
            // Makes the body kinematic so that the transform moves and tweens used during attacks
            // are not fought by physics.
            GetComponent<Rigidbody>().isKinematic = true;
        }
    }

    void KlPhCdUpdateDec()
    {
        if (KlIsPh)
        {
            KolPhCdTimer += Time.deltaTime;
            if (KolPhCdTimer >= KoLPhCD)
            {
                KolPhCdTimer = 0;
                KlIsPh = false;
                // The int overload of Random.Range excludes its upper bound, so the next cooldown
                // is 10 to 19 seconds.
                KoLPhCD = Random.Range(10, 20);
            }
        }
    }

    void KlStateCol()
    {
        if (m_klKlstate == KlState.death)
        {
            // A dead dragon does no state work; the death animation and the delayed Destroy take
            // over.
            return;
        }
        if (m_klKlstate == KlState.readfly)
        {
            m_animation.CrossFade(FlyAnimationName);
            AnimationTimer += Time.deltaTime;
            // Rises FlyAddDele world units each frame; once AnimationTimer reaches FlyReadTime,
            // for example 2 seconds, the AI takes over.
            transform.Translate(Vector3.up * FlyAddDele, Space.World);
            if (AnimationTimer >= FlyReadTime)
            {
                OpenAiSprite();
                AnimationTimer = 0;
                m_klKlstate = KlState.handfly;
            }

        }
        else if (m_klKlstate == KlState.handfly)
        {
            m_animation.CrossFade(FlyAnimationName);

            // An attack is considered only when the cooldown is off and the target is within
            // minAttackDistance.
            if (!KlIsPh && Vector3.Distance(transform.position, playertrans.position) <= minAttackDistance)
            {
                bool isatt = true;
                //发炮数量判定
                if (myMather != null)
                {
                    // The manager can block attacks when its held-fireball cap is reached or its
                    // own isPh flag is set.
                    if (myMather.nowDisposableSpitfire >= myMather.maxDisposableSpitfire || myMather.isPh)
                    {
                        isatt = false;
                    }
                }


                if (isatt)
                {
                    // Range(0, 2) returns 0 or 1, so each eligible frame has a one-in-two chance
                    // to start an attack.
                    int ran = UnityEngine.Random.Range(0, 2);
                    if (ran == 0)
                    {
                        KlIsPh = true;
                        if (mAvatar != null)
                        {
                            mAvatar.Openalert();
                        }
                        if (mdragontype == DragonType.boos)
                        {
                            // An even roll in 0 to 99 picks the fire breath and an odd roll picks
                            // the fire cone, about half each.
                            if (UnityEngine.Random.Range(0, 100) % 2 == 0)
                            {
                                m_klKlstate = KlState.fireAtk;
                            }
                            else
                            {
                                m_klKlstate = KlState.firepichak;
                            }
                        }
                        else if (mdragontype == DragonType.fire)
                        {
                            m_klKlstate = KlState.firepichak;
                        }
                        else if (mdragontype == DragonType.normal)
                        {
                            m_klKlstate = KlState.fireAtk;
                        }
                        // Hands movement back to this script for the attack; OpenAiSprite turns
                        // the AI on again when the attack state ends.
                        CloseAiSprite();
                    }
                }

            }

        }
        else if (m_klKlstate == KlState.fireAtk)
        {

            m_animation.CrossFade(FireAnimationAttackName);
            transform.LookAt(playertrans);
            AnimationTimer += Time.deltaTime;
            // From 0.3 seconds into the attack, one fireball is spawned; the fires flag stops more
            // from being made on later frames.
            if (AnimationTimer >= 0.3f)
            {
                MussicCol._instance.PlayFireAudio(transform.position);
                if (!fires)
                {
                    fires = true;
                    FireInit();
                }
            }
            // At FireAnimationTime the fireball is launched at the target and the dragon returns
            // to handfly; KlIsPh stays true, so the cooldown starts counting.
            if (AnimationTimer >= FireAnimationTime)
            {
                fires = false;
                FireLaunch();
                OpenAiSprite();
                AnimationTimer = 0;
                m_klKlstate = KlState.handfly;
            }
        }
        else if (m_klKlstate == KlState.behit)
        {
            m_animation.CrossFade(BehitAnimtionName);
            AnimationTimer += Time.deltaTime;
            if (AnimationTimer >= BeHitAnimationTime)
            {
                AnimationTimer = 0;
                m_klKlstate = KlState.handfly;

            }
        }
        else if (m_klKlstate == KlState.firepichak)//火锥蓄力技能
        {
            m_animation.CrossFade(firepichakanimationname);
            // Every transition resets AnimationTimer to 0, and it is increased at the end of this
            // block, so this setup branch runs on the first frame of the fire cone.
            if (AnimationTimer <= 0)
            {
                MussicCol._instance.PlayPenFireAudio(transform.position);
                transform.LookAt(playertrans);
                // Two one-second tweens move the dragon up 2 units and back 4 units along world z.
                transform.DOMoveY(transform.position.y + 2, 1);
                transform.DOMoveZ(transform.position.z - 4, 1);//吸取位置
                InitFirepichak();
            }
            else if (AnimationTimer >= firepichaktime)
            {
                isfiregoinfo = false;
                Destroy(firegoinfo);
                AnimationTimer = 0;
                m_klKlstate = KlState.handfly;
                OpenAiSprite();
                return;

            }
            firepickhurtTimer += Time.deltaTime;

            // Damages the target every firepickhurtfrequency seconds for attack / 2 with integer
            // division; an attack of 15 deals 7.
            if (firepickhurtTimer >= firepickhurtfrequency)
            {
                firepickhurtTimer = 0;
                if (playertrans.tag.Equals("Player"))
                {
                    PlayerColax._instance.BeHit(attack / 2);
                }
            }
            // AnimationTimer / (firepichaktime / 100) is the percent of the state elapsed; with
            // firepichaktime 5, it reaches 80 at 4 seconds, and a fireball is made and launched at
            // once.
            if (AnimationTimer / (firepichaktime / 100) >= 80 && !isfiregoinfo)
            {
                isfiregoinfo = true;
                FireInit();
                FireLaunch();
            }
            AnimationTimer += Time.deltaTime;
        }
    }

    /// <summary>
    /// Spawns the charge effect attached to firepichaktrans with zero local offset and rotation and
    /// unit scale.
    /// </summary>
    void InitFirepichak()
    {
        firegoinfo = Instantiate(firepichakpafbe);
        firegoinfo.transform.SetParent(firepichaktrans);
        firegoinfo.transform.localEulerAngles = Vector3.zero;
        firegoinfo.transform.localPosition = Vector3.zero;
        firegoinfo.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// 受击逻辑
    /// </summary>
    /// <param name="_attack"></param>
    private void BeHit(float _attack)
    {

        if (mAvatar != null)
        {
            // The alert on mAvatar opens on every hit; FireLaunch closes it.
            mAvatar.Openalert();
        }
        if (m_klKlstate != KlState.death)
        {
            // Defence is subtracted with a floor of 1: with defnuml 10, a hit of 25 deals 15 and a
            // hit of 8 deals 1.
            if (defnuml >= _attack)
            {
                _attack = 1;
            }
            else
            {
                _attack = _attack - defnuml;
            }

            GameObject fragmentso = Instantiate(frazionePafbe);
            fragmentso.transform.SetParent(transform);
            fragmentso.transform.localEulerAngles = Vector3.zero;
            fragmentso.transform.localPosition = Vector3.zero;
            fragmentso.transform.localScale = Vector3.one;
            Destroy(fragmentso, 2);

            m_rehp -= _attack;
            zchrunt = _attack.ToString();
            // A hit releases any held fireball and removes the fire-cone charge effect, cutting
            // short an attack in progress.
            FireLaunch();
            if (firegoinfo != null)
            {
                Destroy(firegoinfo);
            }
            HPbarShow._instance.ShowHP(m_maxhp, m_rehp, mname, stateshow, "造成了" + zchrunt + "点伤害");

            // A surviving dragon plays its hit reaction with AI enabled; otherwise DeleteMy
            // handles the death.
            if (m_rehp > 0)
            {
                m_klKlstate = KlState.behit;
                OpenAiSprite();
            }
            else
            {
                DeleteMy();
            }
        }
    }

}

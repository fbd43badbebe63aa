/*
 * Drives the player archer. Each Update first reads editor keyboard input, then, while alive,
 * swaps the nocked arrow, moves the character and switches cameras. LateUpdate then bends the
 * spine in first-person view. OnDraw, OnShoot, OnPress and OnRelease only set Animator parameters
 * and the m_isMove/m_isAttack flags. AnimOnHold spawns the arrow at the draw point, AnimOnShoot
 * aims and fires it, and AnimOnDrawStart/AnimOnShootFinished bracket m_isAttack, which blocks
 * walking and selects first-person view. The class also tracks HP and mana, handles death and
 * revival, and tweens the player to a platform hit by a rope arrow while pausing movement and
 * animation.
 */
using System.Collections;
using UnityEngine;

public class LostJungle_PlayerController : MonoBehaviour
{
    //弓箭类型
    //Normal:严谨绳索类
    //Rope:绳索可连接到墙壁，连接后不影响箭移动方向
    private enum ARROW_TYPE
    {
        EMPTY = 0,
        NORMAL_ARROW = 1,
        ROPE_ARROW = 2
    }

    private enum WEAPON_TYPE
    {
        EMPTY = 0,
        BOW = 1,
        CROSSBOW = 2
    }

    //获取角色状态参数
    public bool m_isAlive { get; set; }

    public int m_currentHP { get; set; }
    public int m_maxHP { get; set; }

    public int m_currentMana { get; set; }
    public int m_maxMana { get; set; }

    //gryo 平滑视角智能相机
    public Transform m_spine;

    public Transform m_gyro; //全局照相机
    public Camera m_camera; //主摄像机

    public Cinemachine.CinemachineVirtualCamera m_vCamFirstView; //第一人称摄像机
    public Cinemachine.CinemachineVirtualCamera m_vCamThirdView; //第三人称摄像机

    public Cinemachine.CinemachineFreeLook m_vCamFreeLookView; //FreeLookView

    private bool m_isMove; //是否正在移动
    private bool m_isFlying;
    public Animator m_anim; //动作
    public float m_animSpeed; //动作播放速度
    private GameObject m_arrow; //箭的实例化
    private CharacterController characterController;

    private AudioSource m_audioSource;
    //马的移动速度
    public float move_speed;

    //应用于移动平台的偏移
    //用于按下w，在CC(Character Controller)还没强制将人物移动至地面，直接执行LateUpdate()，会由于视角更新而绘制摄像机矩阵
    //从而照相机位于Character下略微偏下的位置，导致移动出现边界抖动
    private Vector3 m_offset;

    private bool m_isAttack; //用于判断人物是否正在攻击
    public GameObject m_drawPoint; //弓箭的集中点
    /// <summary>
    /// The starting weapon is read in Start to choose a draw point, and the editor S key toggles
    /// it.
    /// </summary>
    private WEAPON_TYPE m_weapon = WEAPON_TYPE.BOW; //武器类型
    private ARROW_TYPE arrowType; //箭类型

    //理论上一旦在空中，直接;
    private float floatingTime;

    //用于判断控制视角的摄像机是否是主摄像机
    //也可用于判断第一/三人称视角
    private bool m_firstView;
    /// <summary>
    /// Holds the last signed amount passed to ChangeHP, before any clamping.
    /// </summary>
    public int m_ghosthp;

    private void Awake()
    {
        //状态获取
        m_isAlive = true;
        // Unity runs Awake before any Start, so other scripts already see these stats initialized.
        arrowType = ARROW_TYPE.NORMAL_ARROW;
        m_maxHP = 100;
        m_currentHP = m_maxHP;
        m_maxMana = 1000;
        m_currentMana = m_maxMana;
        m_animSpeed = 1.2f;
    }

    // Use this for initialization
    private void Start()
    {
        // The draw point is located by name and must match the weapon, because arrows are spawned
        // and parented there.
        if (m_weapon == WEAPON_TYPE.CROSSBOW)
        {
            m_drawPoint = GameObject.Find("crossbowDrawPoint");
        }
        else
        {
            m_drawPoint = GameObject.Find("bowDrawPoint");
        }

        m_isMove = false;
        m_isFlying = false;

        move_speed = 5f;

        characterController = GetComponent<CharacterController>();

        m_anim = GetComponent<Animator>();
        // m_animSpeed is kept separately so RestoreAnim can return to it after PauseAnim sets the
        // speed to 0.
        m_anim.speed = m_animSpeed;

        m_camera = Camera.main;
        m_gyro = GameObject.Find("gyro").transform;

        m_audioSource = gameObject.GetComponent<AudioSource>();
    }


    // Update is called once per frame
    private void Update()
    {
        // Editor input is handled before the alive check. OnDraw checks m_isAlive itself, while
        // OnShoot and the movement flags still react after death.
        SimulateOperation();

        if (m_isAlive)
        {
            // Arrow swapping only happens while layer 0 plays the Hold state, which is when an
            // arrow is nocked.
            if (m_anim.GetCurrentAnimatorStateInfo(0).IsName("Hold"))
            {
                SelectArrow();
            }

            MoveCtrl();
            CamCtrl();

            // The looping breath clip restarts whenever nothing is playing. The one-shot hurt clip
            // therefore interrupts it, and breathing resumes once the hurt clip ends.
            if (!m_audioSource.isPlaying)
            {
                m_audioSource.clip = Resources.Load<AudioClip>("TheLostJungle/Audio/man-breath");
                m_audioSource.loop = true;
                m_audioSource.Play();
            }
        }
    }

    private void LateUpdate()
    {
        if (m_isAlive)
        {
            if (m_firstView)
            {
                // The spine rolls by the negative gyro pitch so the upper body follows the view.
                // This runs in LateUpdate, after animation, so it overrides the animated pose for
                // the frame.
                m_spine.transform.localRotation = Quaternion.Euler(0f, 0f, -m_gyro.transform.eulerAngles.x);
            }
        }
    }

    //绘制弓箭
    public void OnDraw()
    {
        if (m_isAlive)
        {
            // isShoot is cleared first so a new draw starts from a clean pair of flags.
            m_anim.SetBool("isShoot", false);
            m_anim.SetBool("isDraw", true);
        }
    }

    private void AnimOnDrawStart()
    {
        m_isAttack = true;
    }

    public void AnimOnHold()
    {
        // The new arrow is parented to the draw point with the third child's rotation, and it
        // stays in m_arrow until AnimOnShoot releases it.
        m_arrow = (GameObject) Instantiate(Resources.Load("TheLostJungle/arrow_normal"),
            m_drawPoint.transform.position,
            m_drawPoint.transform.GetChild(2).rotation, m_drawPoint.transform);

        if (m_weapon == WEAPON_TYPE.CROSSBOW)
        {
            // With the crossbow, the arrow is shortened to 75% of its length along z.
            m_arrow.transform.localScale = new Vector3(1,1,0.75f);
        }
    }

    //射出弓箭
    public void OnShoot()
    {
        m_anim.SetBool("isShoot", true);
        if (m_weapon == WEAPON_TYPE.CROSSBOW)
        {
            // The crossbow model has its own Animator, which gets its own shoot trigger. In
            // crossbow mode, Space calls OnShoot without a preceding OnDraw.
            LostJungle_GlobalThings.FindObject(gameObject, "crossbow@anim").GetComponent<Animator>().SetTrigger("isShoot");
            Debug.Log("Crossbow Shoot.");
        }
    }

    public void AnimOnShoot()
    {
        m_anim.SetBool("isDraw", false);
        m_anim.SetBool("isShoot", false);

        // The arrow flies toward the crosshair's target. m_arrow is then cleared so SelectArrow
        // cannot swap an arrow already in flight, and the crosshair error is reset for the next
        // shot.
        Vector3 target = GetComponent<LostJungle_Crosshair>().GetRealTarget();
        m_arrow.GetComponent<LostJungle_Arrow>().SetTarget(target);
        m_arrow.GetComponent<LostJungle_Arrow>().Shoot();
        m_arrow = null;

        GetComponent<LostJungle_Crosshair>().ResetError();
    }

    public void AnimOnShootFinished()
    {
        m_isAttack = false;
    }

    //选择当前弓箭形态
    //必须先实例化一个箭在手里，切换时先删除，在实例化（蛋疼）
    private void SelectArrow()
    {
        Ray ray = new Ray(m_camera.transform.position, m_camera.transform.forward);
        RaycastHit hit;

        // The mask sets the AirWall and Player bits and the ~ inverts it, so the ray hits every
        // layer except those two.
        int IgonreLayerMask = (1 << LayerMask.NameToLayer("AirWall") | 1 << LayerMask.NameToLayer("Player"));
        IgonreLayerMask = ~IgonreLayerMask;

        if (Physics.Raycast(ray, out hit, Mathf.Infinity, IgonreLayerMask))
        {
            // Aiming at an object named "Platform" swaps a normal arrow for arrow_fly, and aiming
            // elsewhere swaps it back. The "(Clone)" name check means a swap only happens when the
            // type actually changes, not every frame.
            if (hit.collider.transform.name == "Platform")
            {
                if (null != m_arrow)
                {
                    if (m_arrow.name == "arrow_normal(Clone)")
                    {
                        Destroy(m_arrow);
                        m_arrow = (GameObject) Instantiate(Resources.Load("TheLostJungle/arrow_fly"),
                            m_drawPoint.transform.position, m_drawPoint.transform.GetChild(2).rotation,
                            m_drawPoint.transform);
                    }
                }
            }
            else
            {
                if (null != m_arrow)
                {
                    if (m_arrow.name == "arrow_fly(Clone)")
                    {
                        Destroy(m_arrow);
                        m_arrow = (GameObject) Instantiate(Resources.Load("TheLostJungle/arrow_normal"),
                            m_drawPoint.transform.position, m_drawPoint.transform.GetChild(2).rotation,
                            m_drawPoint.transform);
                    }
                }
            }
        }
    }

    // PC调动物体模拟操作,此时无绳索
    private void SimulateOperation()
    {
        // Keyboard input is read only when running in the editor.
        if (Application.isEditor)
        {
            if (Input.GetKeyDown(KeyCode.S))
            {
                // The S key toggles weapons by switching the visible model, the Animator
                // controller, the draw point and the first-person camera pose together. An arrow
                // already in m_arrow is left as it is.
                if (m_weapon == WEAPON_TYPE.BOW)
                {
                    m_weapon = WEAPON_TYPE.CROSSBOW;

                    LostJungle_GlobalThings.FindObject(gameObject, "bow").gameObject.SetActive(false);
                    LostJungle_GlobalThings.FindObject(gameObject, "crossbow@anim").SetActive(true);
                    m_anim.runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>("TheLostJungle/Archer_with_crossbow");
                    m_drawPoint = GameObject.Find("crossbowDrawPoint");

                    LostJungle_GlobalThings.FindObject(gameObject, "CMVcam_FirstView").transform.localPosition = new Vector3(-0.1f, 0.14f, 0f);
                    LostJungle_GlobalThings.FindObject(gameObject, "CMVcam_FirstView").transform.localEulerAngles = new Vector3(-83.357f, -82.089f, 170.794f);

                }
                else
                {
                    m_weapon = WEAPON_TYPE.BOW;
                    LostJungle_GlobalThings.FindObject(gameObject, "bow").gameObject.SetActive(true);
                    LostJungle_GlobalThings.FindObject(gameObject, "crossbow@anim").SetActive(false);
                    m_anim.runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>("TheLostJungle/Archer_with_bow");
                    m_drawPoint = GameObject.Find("bowDrawPoint");

                    LostJungle_GlobalThings.FindObject(gameObject, "CMVcam_FirstView").transform.localPosition = new Vector3(-0.1f, 0.14f, 0f);
                    LostJungle_GlobalThings.FindObject(gameObject, "CMVcam_FirstView").transform.localEulerAngles = new Vector3(-76f, -29.5f, 118.9f);
                }
            }

            // With the bow, holding Space draws and releasing it shoots; with the crossbow,
            // pressing Space shoots immediately.
            if (m_weapon == WEAPON_TYPE.BOW)
            {
                if (Input.GetKeyDown(KeyCode.Space))
                {
                    OnDraw();
                }

                if (Input.GetKeyUp(KeyCode.Space))
                {
                    OnShoot();
                }
            }
            else
            {
                if (Input.GetKeyDown(KeyCode.Space))
                {
                    OnShoot();
                }
            }

            // Either W or comma acts as the move button, and holding it keeps m_isMove true.
            if (Input.GetKeyDown(KeyCode.W) || Input.GetKeyDown(KeyCode.Comma))
            {
                OnPress();
            }

            if (Input.GetKeyUp(KeyCode.W) || Input.GetKeyUp(KeyCode.Comma))
            {
                OnRelease();
            }
        }
    }

    public void OnPress()
    {
        m_isMove = true;

        if (m_weapon == WEAPON_TYPE.CROSSBOW)
        {
            // With the crossbow, starting to move clears m_isAttack. Walking is therefore not
            // blocked, and CamCtrl can leave first-person view.
            m_isAttack = false;
        }
    }

    public void OnRelease()
    {
        m_isMove = false;
    }


    /// <summary>
    ///  绑定用
    /// </summary>
    private void MoveCtrl()
    {
        Vector3 moveDirection = new Vector3(0, 0, 0);
        // While airborne, the downward speed grows linearly with time in the air. For example,
        // after 0.5 s with gravity -9.81 the speed is about 4.9 units/s, applied as 4.9 ×
        // deltaTime this frame. Touching ground resets it.
        if (characterController.isGrounded)
        {
            floatingTime = 0;
        }
        else
        {
            floatingTime += Time.deltaTime;
            moveDirection += Physics.gravity * floatingTime;
        }

        // Forward motion is applied only when the player is moving, not attacking and not flying.
        // The isMove animation flag still mirrors the button even when motion is blocked.
        if (m_isMove && !m_isAttack && !m_isFlying)
        {
            moveDirection.z = move_speed; //让Character向当前方向不间断移动

            m_anim.SetBool("isMove", m_isMove);
        }
        else
        {
            m_anim.SetBool("isMove", m_isMove);
        }

        // The local velocity, with forward on z, is converted to world space. The yaw set just
        // after follows the gyro, so forward is where the player looks.
        moveDirection = transform.TransformDirection(moveDirection); //由于现阶段角色大小变换，须根据自身坐标系变换移动

        characterController.Move(moveDirection * Time.deltaTime); //之所以使用CC(Characte Controller)实现位移，是因为此组件自带碰撞检测

        //根据Gyro陀螺仪更改方向
        transform.localRotation = Quaternion.Euler(transform.localEulerAngles.x, m_gyro.transform.eulerAngles.y,
            transform.localEulerAngles.z);

        // Only the crossbow Animator is given the first-person flag.
        if (m_weapon == WEAPON_TYPE.CROSSBOW)
        {
            m_anim.SetBool("firstView", m_firstView);
        }
    }

    /// <summary>
    ///  绑定用，gyro从下到上视角移动范围控制
    /// </summary>
    private void CamCtrl()
    {
        // Maps gyro pitch to the FreeLook Y axis. eulerAngles.x in [0,360) becomes a signed angle,
        // is divided by 180, then shifted by 0.5. Looking 30° down gives 30/180+0.5 ≈ 0.667, 30°
        // up gives 330→-30 → ≈0.333, and level gives 0.5.
        float x = m_gyro.transform.eulerAngles.x;

        if (x > 180)
        {
            x -= 360;
        }

        x /= 180;

        m_vCamFreeLookView.m_YAxis.Value = x + 0.5f;

        // First-person view is entered when an attack starts and left when moving without
        // attacking. The flag changes at the end of this block, so the camera swap shows on the
        // next frame.
        if (m_firstView)
        {
            m_vCamFirstView.enabled = true;

            m_vCamFreeLookView.enabled = false;

            gameObject.GetComponent<LostJungle_Crosshair>().Enable(true);

            if (m_isMove && !m_isAttack)
            {
                m_firstView = false;
            }
        }
        else
        {
            m_vCamFirstView.enabled = false;

            m_vCamFreeLookView.enabled = true;

            gameObject.GetComponent<LostJungle_Crosshair>().Enable(false);

            if (m_isAttack)
            {
                m_firstView = true;
            }
        }
    }

    public void FlyToPlatform(GameObject _arrow, GameObject _platform)
    {
        // The player is tweened to the arrow's position plus m_offset over 1.5 s with ease-in.
        // iTween calls On_iTweenMoveComplete on this object by name, passing along the arrow and
        // the platform.
        Hashtable args = new Hashtable();
        Hashtable hashtable = new Hashtable();
        hashtable.Add("arrow", _arrow);
        hashtable.Add("platform", _platform);

        args.Add("time", 1.5f);
        args.Add("position", _arrow.transform.position + m_offset);
        args.Add("oncomplete", "On_iTweenMoveComplete");
        args.Add("oncompleteparams", hashtable);
        args.Add("easeType", iTween.EaseType.easeInQuad);

        iTween.MoveTo(gameObject, args);
        // While flying, MoveCtrl adds no forward speed, the camera is radially blurred, and
        // animation and head tracking are frozen until the tween completes.
        m_isFlying = true;
        m_camera.GetComponent<Ixtanex_RadialBlur>().enabled = true;
        PauseAnim();
        Debug.Log("FlyToPlatform");
    }

    private void On_iTweenMoveComplete(Hashtable _params)
    {
        Debug.Log("On_iTweenMoveComplete");
        RestoreAnim();
        // The arrow is removed 0.1 s later, and a short 0.3 s tween finishes the move onto the
        // platform's position.
        Destroy((GameObject) _params["arrow"], 0.1f);
        iTween.MoveTo(gameObject, ((GameObject) _params["platform"]).transform.position, 0.3f);
        m_isFlying = false;
        m_camera.GetComponent<Ixtanex_RadialBlur>().enabled = false;
    }

    public void RestoreAnim()
    {
        // Head tracking is resumed and the saved animation speed restored, undoing PauseAnim.
        m_gyro.GetComponent<CardboardHead>().enabled = true;
        m_anim.speed = m_animSpeed;
    }

    public void PauseAnim()
    {
        m_gyro.GetComponent<CardboardHead>().enabled = false;
        m_anim.speed = 0;
    }

    public void ChangeHP(int _hp)
    {
        // Only a loss plays the hurt clip, as a one-shot.
        if (_hp < 0)
        {
            m_audioSource.clip = Resources.Load<AudioClip>("TheLostJungle/Audio/man-hurt");
            m_audioSource.loop = false;
            m_audioSource.Play();
        }
        m_ghosthp = _hp;

        m_currentHP += _hp;
        // Healing past the maximum raises the maximum by a fifth of the excess, using integer
        // division. For example, 95/100 HP +15 gives 110, so max becomes 100+10/5=102 and HP 102.
        // An excess under 5 adds nothing.
        if (m_currentHP > m_maxHP)
        {
            m_maxHP += (m_currentHP - m_maxHP) / 5;
            m_currentHP = m_maxHP;
        }

        if (m_currentHP <= 0)
        {
            m_currentHP = 0;
            // The alive check makes OnDeath run once per life, even if more damage arrives while
            // HP is already at 0.
            if (m_isAlive)
            {
                OnDeath();
            }
        }
    }

    private void OnDeath()
    {
        m_isAlive = false;
        m_anim.SetTrigger("death");

        m_audioSource.clip = Resources.Load<AudioClip>("TheLostJungle/Audio/man-down");
        m_audioSource.loop = false;
        m_audioSource.Play();
    }

    public void Resurgence(Vector3 _position)
    {
        m_isAlive = true;
        // Reviving restores full HP and mana and moves the player directly to the given position.
        m_currentHP = m_maxHP;
        m_currentMana = m_maxMana;
        gameObject.transform.position = _position;
        m_anim.SetTrigger("resurgence");
    }

    public void ChangeMP(int _mp)
    {
        // Mana is clamped to [0, m_maxMana]; unlike HP, gaining past the maximum does not raise
        // it.
        m_currentMana += _mp;
        m_currentMana = Mathf.Clamp(m_currentMana, 0, m_maxMana);
    }
}

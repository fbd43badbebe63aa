/*
 * Controls a first-person bow. Holding S draws the bow: it sets the animator, plays the pull
 * sound, turns on the post effect and spawns an arrow at the hand. Releasing S launches that arrow
 * toward whatever the camera's centre ray hits. The isShoot flag makes draw and shoot alternate.
 * InitShootArrow or InitShootArrowGuide must set it to true before the first draw is accepted.
 * Draw and shoot only act while the game is playing or the guide is running. Otherwise the same
 * key press and release drive the cursor instead. A raycast every frame also highlights props and
 * reports to the guide when the player looks at wood.
 */
using System.Collections;
using UnityEngine;

namespace NinjaDojo
{
    public class ShootArrow : MonoBehaviour
    {
        /// <summary>
        /// Arrow currently held at the hand. It is null after a shot, so the next draw spawns a
        /// fresh one.
        /// </summary>
        GameObject m_currentArrow;

        public AudioSource m_asDrawBow;
        public Animator m_animator;
        public GameObject m_arrowPre;
        public Transform m_handPoint;
        public GameObject m_postEffect;

        public AudioClip m_pull;
        public AudioClip m_pullHold;

        /// <summary>
        /// True means the bow is ready to be drawn, and false means it is drawn and waiting to
        /// shoot. It starts false, so nothing fires until one of the Init methods arms it.
        /// </summary>
        public bool isShoot = false;

        public CameraManager cameraManagerScript;

        private float volume;
        /// <summary>
        /// Launch speed before time-scale correction. Both the straight and the ballistic shot
        /// divide it by Time.timeScale.
        /// </summary>
        private int speed = 100;

        public Transform m_aimPoint;
        public Camera m_mainCamera;

        public CursorController m_cursorScript;
        public NoviceGuideProcess m_guideProcess;

        Hashtable m_args1 = null;
        Hashtable m_args2 = null;

        public GameObject m_player;

        void Awake()
        {
            // The volume is stored as a percentage, so 60 becomes 0.6. That factor scales the draw
            // source's own volume here and sets each arrow's sources in CreateArrow.
            volume = PlayerPrefs.GetInt("ND_volume", 100) / 100f;
            m_asDrawBow.volume = volume * m_asDrawBow.volume;

            cameraManagerScript.InitShakeScreenData(0.5f, 0.5f, 0.75f, 0.5f);
        }

        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

            // Called every frame for its side effects only: the outline highlight and the guide's
            // look flag. The hit point is not used here.
            RayColidePoint();

            if (Input.GetKeyDown(KeyCode.S))
            {
                BowDraw();
            }

             if (Input.GetKeyUp(KeyCode.S))
             {
                 BowShoot();
             }
        }

        private void BowDraw()
        {
            // Outside active play, S acts as a cursor press so menus can be used with the same
            // key.
            if (!GameSceneProcessManager.M_Instance.M_isPlaying)
            {
                m_cursorScript.MyCursorEvent(CursorEvent.CursorDown);
            }

            // The draw is accepted only when armed. A second key-down before a shot does nothing.
            if (isShoot == true)
            {
                if (GameSceneProcessManager.M_Instance.M_isPlaying || m_guideProcess.m_isGuide)
                {
                    m_animator.SetBool("Is_push", true);
                    m_animator.SetBool("Is_idle", false);
                    m_animator.SetBool("Is_shoot", false);

                    if (m_currentArrow == null)
                    {
                        CreateArrow();
                    }

                    PlaySound(m_pull, false);
                    cameraManagerScript.EnableOrDisablePostEffect(true);

                    // Disarms the bow so that only BowShoot can follow.
                    isShoot = false;
                }
            }
        }

        private void BowShoot()
        {
            if (!GameSceneProcessManager.M_Instance.M_isPlaying)
            {
                m_cursorScript.MyCursorEvent(CursorEvent.CursorClick);
            }

            // Shoots only after a successful draw, so a key-up without a prior draw does nothing.
            if (isShoot == false)
            {
                if (GameSceneProcessManager.M_Instance.M_isPlaying || m_guideProcess.m_isGuide)
                {
                    ShootArrowFun();
                    cameraManagerScript.EnableOrDisablePostEffect(false);

                    // Re-arms the bow for the next draw.
                    isShoot = true;
                }
            }
        }

        private void PressButton()
        {
            if (!GameSceneProcessManager.M_Instance.M_isPlaying)
            {
                m_cursorScript.MyCursorEvent(CursorEvent.CursorDown);
            }
        }

        private void ReleaseButton()
        {
            if (!GameSceneProcessManager.M_Instance.M_isPlaying)
            {
                m_cursorScript.MyCursorEvent(CursorEvent.CursorClick);
            }

            // During the guide, releasing the button also signals the guide that input has
            // happened.
            if (m_guideProcess.m_isGuide)
            {
                m_guideProcess.m_isInput = true;
            }
        }

        /// <summary>
        /// Arms the bow for normal play and puts the animator in idle. The guide variant below does
        /// the same but leaves all three animator flags false.
        /// </summary>
        public void InitShootArrow()
        {
            isShoot = true;
            cameraManagerScript.ResetCameraState();

            if (m_currentArrow == null)
            {
                CreateArrow();
            }

            m_animator.SetBool("Is_idle", true);
            m_animator.SetBool("Is_push", false);
            m_animator.SetBool("Is_shoot", false);
        }

        public void InitShootArrowGuide()
        {
            isShoot = true;
            cameraManagerScript.ResetCameraState();

            if (m_currentArrow == null)
            {
                CreateArrow();
            }

            m_animator.SetBool("Is_idle", false);
            m_animator.SetBool("Is_push", false);
            m_animator.SetBool("Is_shoot", false);
        }

        private void CreateArrow()
        {
            if (m_currentArrow == null)
            {
                // The arrow is parented to the hand point, so it follows the draw animation until
                // ShootArrowFun detaches it.
                m_currentArrow = UnityEngine.Object.Instantiate(m_arrowPre, m_handPoint.transform);
                m_currentArrow.transform.position = m_handPoint.position;

                AudioSource[] _audios;
                _audios = m_currentArrow.GetComponents<AudioSource>();

                foreach (AudioSource _source in _audios)
                {
                    _source.volume = volume;
                }

                // The prefab must carry at least one AudioSource. The first one gets a random
                // pitch and is the sound played on release.
                _audios[0].pitch = UnityEngine.Random.Range(0.6f, 1.4f);
            }
        }

        private void ShootArrowFun()
        {
            m_animator.SetBool("Is_push", false);
            m_animator.SetBool("Is_shoot", true);

            m_currentArrow.transform.GetChild(0).gameObject.SetActive(true);

            // Detaching from the hand lets the Rigidbody fly freely in world space.
            m_currentArrow.transform.parent = null;

            // Fallback velocity straight along the arrow's forward. For example, at timeScale 0.5
            // the speed becomes 100 / 0.5 = 200 units per second, so slow motion does not slow the
            // arrow.
            Vector3 _tempDir = m_currentArrow.transform.forward * speed / Time.timeScale;
            Vector3 _tempPos = RayColidePoint();

            // Vector3.zero is the marker for "ray hit nothing". A hit exactly at the world origin
            // is treated the same way.
            if (_tempPos != Vector3.zero)
            {
                Vector3 _targetDir = CalculateV(_tempPos, m_currentArrow.transform.position, speed / Time.timeScale);

                m_currentArrow.GetComponent<Rigidbody>().velocity = _targetDir;
            }
            else
            {
                m_currentArrow.GetComponent<Rigidbody>().velocity = _tempDir;
            }

            m_currentArrow.GetComponent<Rigidbody>().useGravity = true;
            m_currentArrow.GetComponents<AudioSource>()[0].Play();

            m_asDrawBow.Stop();

            // The flying arrow removes itself after 15 seconds. Clearing the field right away lets
            // the next draw create a new arrow.
            Destroy(m_currentArrow, 15f);

            m_currentArrow = null;
        }

        private void PlaySound(AudioClip ac, bool isLoop)
        {
            m_asDrawBow.clip = ac;
            m_asDrawBow.loop = isLoop;

            m_asDrawBow.Play();
        }

        private void HoldArrow()
        {
            PlaySound(m_pullHold, true);
        }

        /// <summary>
        /// Keeps the horizontal speed fixed at _v and solves for the vertical speed that reaches
        /// the target height under gravity. Example: horizontal distance 50 and _v 100 give t =
        /// 0.5. With height 0 and g = 9.81, the vertical speed is (0 + 0.5 × 9.81 × 0.25) / 0.5 ≈
        /// 2.45.
        /// </summary>
        private Vector3 CalculateV(Vector3 _target, Vector3 _origin, float _v)
        {
            Vector3 _direction = _target - _origin;

            float _distance = Vector3.ProjectOnPlane(_direction, Vector3.up).magnitude;
            float _time = _distance / _v;

            //计算垂直方向的速度
            float _height = Vector3.Dot(_direction, Vector3.up);

            //计算重力作用，y1 = v1*t1 + 0.5f*g*t1²
            float _verticalSpeed = ((_height + (0.5f * Physics.gravity.magnitude * _time * _time)) / (_time));

            Vector3 _result = Vector3.ProjectOnPlane(_direction, Vector3.up).normalized * _v;
            _result.y = _verticalSpeed;

            return _result;
        }

        private Vector3 RayColidePoint()
        {
            // The ray uses Camera.main's centre, not m_mainCamera, so aiming follows whatever
            // camera is tagged main.
            Ray _ray = new Ray(Camera.main.transform.position, Camera.main.transform.forward);

            RaycastHit hit;

            // Casts up to 1000 units. The mask removes the "arrow" layer so the player's own
            // arrows never block the aim.
            if (Physics.Raycast(_ray, out hit, 1000, ~(1 << LayerMask.NameToLayer("arrow"))))
            {
                if (hit.collider.tag.Equals("props"))
                {
                    // Sets the outline colour on the renderer's material instance. Nothing here
                    // resets it when the player looks away.
                    hit.collider.GetComponent<Renderer>().material.SetColor("_OutLine_Color", Color.red);
                }

                if (m_guideProcess.m_isGuide && hit.collider.tag.Equals("wood"))
                {
                    m_guideProcess.m_isLookToWood = true;
                }

                return hit.point;
            }

            return Vector3.zero;
        }
        /// <summary>
        /// These four are aliases. PullDown and PullUp run the same draw and shoot as the S key,
        /// while LowerNock and MakeUp only do the cursor and guide handling.
        /// </summary>
        private void PullDown()
        {
            BowDraw();
        }
        private void PullUp()
        {
            BowShoot();
        }
        private void LowerNock()
        {
            PressButton();
        }
        private void MakeUp()
        {
            ReleaseButton();
        }
    }
}

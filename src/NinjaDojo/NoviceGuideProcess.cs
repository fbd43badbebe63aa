/*
 * Runs the first-play tutorial as one coroutine, NoviceGuideCoroutine, which keeps m_isGuide true
 * from start to end. It resets round data through PlayManager, plays a one-second fade panel, then
 * shows a series of guide-panel messages; each step advances on a left mouse press or when
 * m_isInput is set to true. It flashes the wood outline until m_isLookToWood becomes true, then
 * throws guide props through CreateProps until isHit becomes true, throwing again whenever
 * isGround becomes true. This class never sets these three flags to true; CreateGuideProp gives
 * each thrown prop a GuideProp that holds a reference back to this component. On success it
 * destroys every spawned prop and stores ND_isNeedGuide as 0 in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

namespace NinjaDojo
{
    public class NoviceGuideProcess : MonoBehaviour
    {
        /// <summary>
        /// Checked once per frame by the throw loop, and a true value ends that loop. Nothing in
        /// this class resets it, so if it is already true when the loop starts, the tutorial ends
        /// after the first throw.
        /// </summary>
        public bool isHit = false;
        /// <summary>
        /// When true, the throw loop shows the retry message and throws a new prop, then sets it
        /// back to false.
        /// </summary>
        public bool isGround = false;
        /// <summary>
        /// Another way to advance a guide step besides the mouse. Each wait clears it afterwards,
        /// so one signal advances exactly one step.
        /// </summary>
        public bool m_isInput = false;
        /// <summary>
        /// Cleared just before the wait for it, so only a value set after that point lets the
        /// tutorial continue.
        /// </summary>
        public bool m_isLookToWood = false;
        public bool m_isGuide = false;
        public GameObject m_guidePanel;
        public CursorController m_cursorController;
        public ShootArrow m_shootArrowScript;
        public CreateProps m_createPropsScript;
        public Transform m_targetLocation;
        public Animator m_animatorBlack;
        public Animator m_animator;
        public MeshRenderer m_woodMeshRender;
        public GameObject m_countDown;
        public AudioSource m_asGuidePanel;
        public AudioClip m_openClip;
        public AudioClip m_closeClip;

        private float m_shrinkRate = 0.6f;

        private void Awake()
        {
            // The stored volume is an integer percent that defaults to 100. For example, 60
            // becomes 0.6.
            m_asGuidePanel.volume = PlayerPrefs.GetInt("ND_volume", 100) / 100f;
        }

        public IEnumerator NoviceGuideCoroutine()
        {
            m_isGuide = true;

            // Resets the time scale, combo state, timer and experience display before the tutorial
            // uses them.
            PlayManager.M_playerInstance.InitGameData();

            m_cursorController.EnableOrDisableCursorGyro(false);
            GameSceneProcessManager.M_Instance.EnablePlayerControlOrNot(true);

            m_shootArrowScript.InitShootArrow();

            // The fade panel is shown for a fixed second and then hidden. The tutorial does not
            // wait for the animation's own end.
            m_animatorBlack.gameObject.SetActive(true);
            m_animatorBlack.Play("PanelSwitchAnimation_01", 0, 0f);
            yield return new WaitForSeconds(1f);
            m_animatorBlack.gameObject.SetActive(false);

            GameSceneProcessManager.M_Instance.m_asGameBGM.Play();

            // Only "English" and "Chinese" replace the text. Any other language leaves whatever
            // text the panel already shows.
            if (ArCher_PlayerState.Instance.Language == "English")
            {
                m_guidePanel.GetComponentInChildren<Text>().text = "Don't worry, we first simple familiar with the operation \n press the button for the next step";
            }
            else if (ArCher_PlayerState.Instance.Language == "Chinese")
            {
                m_guidePanel.GetComponentInChildren<Text>().text = "不要着急，我们先简单熟悉下操作\n按下按键进行下一步";
            }
            m_guidePanel.SetActive(true);
            m_animator.Play("GuidePanel_Open", 0, 0f);
            // WaitUntil is checked every frame. GetMouseButton stays true while the button is
            // held, so a button that is still held when a later wait begins satisfies that wait at
            // once.
            yield return new WaitUntil(() => m_isInput || Input.GetMouseButton(0));
            m_isInput = false;

            m_animator.Play("GuidePanel_Close", 0, 0f);
            yield return new WaitForSeconds(1f);
            m_animator.Play("GuidePanel_Open", 0, 0f);

            if (ArCher_PlayerState.Instance.Language == "English")
            {
                m_guidePanel.GetComponentInChildren<Text>().text = "Please face the template \n on the left and enter one of your practice sessions immediately";
            }
            else if (ArCher_PlayerState.Instance.Language == "Chinese")
            {
                m_guidePanel.GetComponentInChildren<Text>().text = "请面对左边的模板\n马上进入你的一次实战练习";
            }

            // The handle is kept so the endless flash can be stopped once the player looks at the
            // wood.
            Coroutine coroutineWoodOutLineFlash = StartCoroutine(WoodOutLineFlash());

            yield return new WaitUntil(() => m_isInput || Input.GetMouseButton(0));
            m_isInput = false;

            m_animator.Play("GuidePanel_Close", 0, 0f);

            m_isLookToWood = false;
            yield return new WaitUntil(() => m_isLookToWood == true);

            // A solid red outline at width 2 confirms the look. The flash is stopped in the same
            // frame, so it cannot overwrite the width again.
            m_woodMeshRender.material.SetColor("_OutLine_Corol", Color.red);
            m_woodMeshRender.material.SetFloat("_OutLine_Width", 2f);
            StopCoroutine(coroutineWoodOutLineFlash);

            yield return new WaitForSeconds(1f);
            // Width 0 hides the outline after the one-second confirmation.
            m_woodMeshRender.material.SetFloat("_OutLine_Width", 0f);

            m_animator.Play("GuidePanel_Open", 0, 0f);

            if (ArCher_PlayerState.Instance.Language == "English")
            {
                m_guidePanel.GetComponentInChildren<Text>().text = "Keep your eye on the board and the prop \n will be thrown at you right away";
            }
            else if (ArCher_PlayerState.Instance.Language == "Chinese")
            {
                m_guidePanel.GetComponentInChildren<Text>().text = "请盯住木板，马上就会抛出道具\n瞄准射击";
            }

            yield return new WaitUntil(() => m_isInput || Input.GetMouseButton(0));
            m_isInput = false;

            m_animator.Play("GuidePanel_Close", 0, 0f);

            // A fixed three-second countdown before the first throw.
            m_countDown.SetActive(true);
            yield return new WaitForSeconds(3f);
            m_countDown.SetActive(false);

            CreateGuideProp();
            // The loop runs once per frame. isGround is tested before isHit, so if both are true
            // in the same frame, the retry sequence and a new throw still happen before the loop
            // exits.
            while (true)
            {
                if (isGround)
                {
                    if (ArCher_PlayerState.Instance.Language == "English")
                    {
                        m_guidePanel.GetComponentInChildren<Text>().text = "Don't give up, shooting is not easy \n let's do it again, staring at the plank \n will throw the prop again later, aiming and shooting";
                    }
                    else if (ArCher_PlayerState.Instance.Language == "Chinese")
                    {
                        m_guidePanel.GetComponentInChildren<Text>().text = "不要放弃哦，射击不是那么容易的\n我们再来一次吧，盯住木板\n稍后会再次抛出道具，瞄准射击";
                    }
                    m_animator.Play("GuidePanel_Open", 0, 0f);
                    yield return new WaitUntil(() => m_isInput || Input.GetMouseButton(0));
                    m_isInput = false;
                    m_animator.Play("GuidePanel_Close", 0, 0f);

                    m_countDown.SetActive(true);
                    yield return new WaitForSeconds(3f);
                    m_countDown.SetActive(false);

                    CreateGuideProp();
                    // Cleared only after the new prop exists, so a landing reported during the
                    // retry prompt is discarded.
                    isGround = false;
                }
                if (isHit) break;
                yield return new WaitForEndOfFrame();
            }

            m_animator.Play("GuidePanel_Open", 0, 0f);

            if (ArCher_PlayerState.Instance.Language == "English")
            {
                m_guidePanel.GetComponentInChildren<Text>().text = "Well done! You seem to have the gift of an archer \nStart the real trial";
            }
            else if (ArCher_PlayerState.Instance.Language == "Chinese")
            {
                m_guidePanel.GetComponentInChildren<Text>().text = "干的漂亮！看来你具有弓箭手的天赋\n开始真正的试炼吧";
            }
            yield return new WaitUntil(() => m_isInput || Input.GetMouseButton(0));
            m_isInput = false;

            m_animator.Play("GuidePanel_Close", 0, 0f);

            // Removes the guide props and anything else still under the CreateProps object before
            // the real round.
            ClearGuideProp();

            PlayerPrefs.SetInt("ND_isNeedGuide", 0);

            // Gives the close animation a second to play before the panel is deactivated.
            yield return new WaitForSeconds(1f);

            m_guidePanel.SetActive(false);
            m_isGuide = false;
        }

        /// <summary>
        /// Asks CreateProps for one prop, attaches GuideProp to the prop's first child and points
        /// it back here. This assumes the returned object has at least one child.
        /// </summary>
        public void CreateGuideProp()
        {
            GameObject prop = m_createPropsScript.CreateOneProp(false);
            prop.transform.GetChild(0).gameObject.AddComponent<GuideProp>();
            prop.transform.GetChild(0).gameObject.GetComponent<GuideProp>().m_noviceGuideScript = this;
        }

        public void ClearGuideProp()
        {
            // Destroy is deferred until the end of the frame, so the children can be enumerated
            // while each one is marked for destruction.
            foreach(Transform child in m_createPropsScript.transform)
            {
                Destroy(child.gameObject);
            }
        }

        /// <summary>
        /// Ping-pongs the outline width between 0 and 2 in steps of 0.1 per frame, starting from
        /// the material's current width. From 0 it takes 20 frames to reach 2 and 20 more to
        /// return. It runs until it is stopped.
        /// </summary>
        public IEnumerator WoodOutLineFlash()
        {
            m_woodMeshRender.material.SetColor("_OutLine_Corol", Color.white);
            float outLineWidth = m_woodMeshRender.material.GetFloat("_OutLine_Width");
            float change = 0.1f;
            while (true)
            {
                outLineWidth += change;
                if (outLineWidth >= 2f)
                {
                    outLineWidth = 2f;
                    change = -0.1f;
                }
                else if (outLineWidth <= 0)
                {
                    outLineWidth = 0;
                    change = 0.1f;
                }
                m_woodMeshRender.material.SetFloat("_OutLine_Width", outLineWidth);
                yield return new WaitForEndOfFrame();
            }
        }

        /// <summary>
        /// An argument of 1 plays the open clip. Any other value plays the close clip.
        /// </summary>
        public void PanelOpenOrCloseSound(int isOpen)
        {
            if (isOpen == 1)
            {
                m_asGuidePanel.clip = m_openClip;
            }
            else
            {
                m_asGuidePanel.clip = m_closeClip;
            }
            m_asGuidePanel.Play();
        }
    }
}

/*
 * Moves an on-screen pointer by gyroscope rotation or by touch and mouse position, and sends
 * synthetic pointer events to the UI Buttons under it through the canvas's GraphicRaycaster. A
 * coroutine raycasts at the end of every frame and sends enter and exit to whichever Button is
 * under the pointer, which it tracks in m_curentButton. The S key sends a down on press and a
 * click on release. A click reaches a Button only after a down has set m_isCursorDown, so the
 * press must come before the release. EnableOrDisableCursorGyro switches gyro steering, and the
 * scene manager turns it on for menus and off during play.
 */
using NinjaDojo;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace NinjaDojo
{
    public class CursorController : MonoBehaviour
    {
        /// <summary>
        /// Start overwrites this with 12, so the inspector value has no effect. It multiplies the
        /// gyro rate into pixels per frame.
        /// </summary>
        public float m_moveSpeed;                      // 光标移动速度
        public bool m_enableTouch;                      // 是否开启触屏控制
        public bool m_enableGyro;                       // 是否开启陀螺仪控制
        public Canvas m_canvas;                         // The Canvas that the cursor is on

        public Camera m_camera;                         // The camera that the canvas uses
                                                        // Private fields  
        private bool m_isCursorDown;                    // 是否已经CursorDown
        private Button m_curentButton;                  // 当前CursorEnter的Button

        public Button M_currentButton
        {
            get { return m_curentButton; }
        }

        // 是否开启Gyroscope
        void Start()
        {
            // The gyro must be enabled before Input.gyro.rotationRate reports values. It is
            // enabled unconditionally, so later toggling of m_enableGyro takes effect at once.
            Input.gyro.enabled = true;

            m_moveSpeed = 12f;
            m_isCursorDown = false;
            // 协程
            StartCoroutine(RayCastToUi());
        }
        void Update()
        {
            if (m_enableGyro)
            {
                // The rotation rate's y moves the pointer on x with its sign flipped, and its x
                // moves the pointer on y. For example, y = 0.5 gives -0.5 × 12 = -6 pixels this
                // frame, and the step is not scaled by deltaTime.
                Vector3 increment = Input.gyro.rotationRate;

                MoveCursorByIncrease(-increment.y * m_moveSpeed, increment.x * m_moveSpeed, m_canvas.renderMode);
            }

            // A touch or held left mouse button snaps the pointer to the clamped screen position.
            // In WorldSpace mode the position is converted through m_camera so the pointer lies on
            // the world canvas.
            if (m_enableTouch && Input.GetMouseButton(0))
            {
                if (m_canvas.renderMode == RenderMode.WorldSpace)
                {
                    Vector3 pos = Input.mousePosition;

                    pos.y = Mathf.Clamp(pos.y, 0, Screen.height);
                    pos.x = Mathf.Clamp(pos.x, 0, Screen.width);
                    pos.z = m_camera.WorldToScreenPoint(transform.position).z;

                    transform.position = m_camera.ScreenToWorldPoint(pos);
                }
                else
                {
                    Vector3 pos = Input.mousePosition;

                    pos.y = Mathf.Clamp(pos.y, 0, Screen.height);
                    pos.x = Mathf.Clamp(pos.x, 0, Screen.width);

                    transform.position = pos;
                }
            }


            // 开关N射箭判定
            if (Input.GetKeyDown(KeyCode.S))
            {
                BowDraw();
            }
            // 射出箭矢判定
            if (Input.GetKeyUp(KeyCode.S))
            {
                BowShoot();
            }
        }

        IEnumerator RayCastToUi()
        {
            while (true)
            {
                // Runs every frame so hover tracking follows each pointer move, whether it came
                // from the gyro or from touch.
                MyCursorEvent(CursorEvent.CursorEnter);

                yield return new WaitForEndOfFrame();
            }
        }

        private void MoveCursorByIncrease(float incrementX,
                                          float incrementY,
                                           RenderMode renderMode)
        {
            // Works in screen pixels: it reads the current position in screen space (directly for
            // overlay, projected through m_camera for WorldSpace), shifts it, clamps it to the
            // screen, then writes it back the same way.
            Vector3 pos = Vector3.zero;

            if (renderMode == RenderMode.ScreenSpaceOverlay)
            {
                pos = transform.position;
            }
            else if (renderMode == RenderMode.WorldSpace)
            {
                pos = m_camera.WorldToScreenPoint(transform.position);
            }

            pos.x += incrementX;
            pos.y += incrementY;
            pos.x = Mathf.Clamp(pos.x, 0, Screen.width);
            pos.y = Mathf.Clamp(pos.y, 0, Screen.height);

            if (renderMode == RenderMode.ScreenSpaceOverlay)
            {
                transform.position = pos;
            }
            else if (renderMode == RenderMode.WorldSpace)
            {
                transform.position = m_camera.ScreenToWorldPoint(pos);
            }
        }

        public void EnableOrDisableCursorGyro(bool isEnable)
        {
            m_enableGyro = isEnable;
        }

        /// <summary>
        /// 自定义一个鼠标乘上事件
        /// </summary>
        /// <param name="type"></param>
        public void MyCursorEvent(CursorEvent type)
        {
            // 事件数据 - 记录与事件相关的所有信息
            var pointer = new PointerEventData(EventSystem.current);
            // The raycast needs screen coordinates, so a world-space pointer is projected first.
            if (m_canvas.renderMode == RenderMode.WorldSpace)
            {
                pointer.position = Camera.main.WorldToScreenPoint(transform.position);
            }
            else
            {
                pointer.position = transform.position;
            }

            // 射线检测
            var graphicsRaycaster = m_canvas.gameObject.GetComponent<GraphicRaycaster>();
            List<RaycastResult> results = new List<RaycastResult>();
            graphicsRaycaster.Raycast(pointer, results);

            // 遍历raycast碰到的物体
            foreach (RaycastResult result in results)
            {
                // Only the first hit that carries a Button, in the raycaster's result order, is
                // handled. The method returns right after handling it, so Buttons further down the
                // results are ignored.
                var uiBtn = result.gameObject.GetComponent<Button>();
                if (uiBtn != null)
                {
                    // 如果是Down事件 发送OnPointerDown事件到UnityUI Button
                    if (type == CursorEvent.CursorDown)
                    {
                        uiBtn.SendMessage("OnPointerDown", pointer);
                        m_isCursorDown = true;
                    }
                    else if (type == CursorEvent.CursorClick && m_isCursorDown)
                    {
                        uiBtn.SendMessage("OnPointerClick", pointer);
                        m_isCursorDown = false;
                    }
                    else if (type == CursorEvent.CursorEnter)
                    {
                        // Staying on the same Button returns early, so enter is not resent every
                        // frame.
                        if (m_curentButton == uiBtn)
                        {
                            return;
                        }
                        // Before switching, the previous Button gets exit, but only while it is
                        // active; an inactive one is simply replaced.
                        if (m_curentButton != null && m_curentButton.IsActive())
                        {
                            m_curentButton.SendMessage("OnPointerExit", pointer);
                            m_curentButton.OnPointerExit(pointer);
                        }

                        m_curentButton = uiBtn;
                        m_curentButton.SendMessage("OnPointerEnter", pointer);
                    }
                    return;
                }
            }

            // Reached only when no Button was hit. The hovered Button gets exit and is forgotten,
            // so the next hover sends a fresh enter.
            if (m_curentButton != null && m_curentButton.IsActive())
            {
                m_curentButton.SendMessage("OnPointerExit", pointer);
                m_curentButton.OnPointerExit(pointer);
                m_curentButton = null;
            }
        }

        /// <summary>
        /// Pressing and releasing S route here. A down records m_isCursorDown only if a Button is
        /// under the pointer.
        /// </summary>
        private void BowDraw()
        {
            MyCursorEvent(CursorEvent.CursorDown);
        }

        private void BowShoot()
        {
            MyCursorEvent(CursorEvent.CursorClick);
        }

        /// <summary>
        /// Sends the same events as BowDraw and BowShoot under other names; PullDown, PullUp,
        /// LowerNock and MakeUp forward to these pairs.
        /// </summary>
        private void PressButton()
        {
            MyCursorEvent(CursorEvent.CursorDown);
        }

        private void ReleaseButton()
        {
            MyCursorEvent(CursorEvent.CursorClick);
        }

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

/*
 * Animates the lobby and fills in stored progress. On start it swings each lantern back and forth
 * with iTween and shows the saved ND_exp value as right-aligned digit sprites, hiding unused
 * leading places. ShowDojoImageOrClose lets other code show the dojo text animated, show it
 * frozen, or hide it.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace NinjaDojo
{
    public class UiUpdate : MonoBehaviour
    {
        public GameObject[] m_laterns;

        public Image[] m_laternLight;

        float lightMax = 130f / 255;
        float lightMin = 50f / 255;

        public Sprite[] m_numberSprites;
        public Image[] m_expImages;

        public Animator m_dojoTextAnimator;

        public Button m_dojoButton;

        public CursorController cursorScript;

        void Start()
        {
            ShakeLatern();
            UpdateExpImages();
        }

        void ShakeLatern()
        {
            Hashtable _rotateParam = new Hashtable();
            // Rotates to 6 degrees on z over 1.5 s and ping-pongs, so each lantern swings between
            // its start angle and 6 degrees without stopping.
            _rotateParam.Add("rotation", new Vector3(0, 0, 6));
            _rotateParam.Add("time", 1.5f);
            _rotateParam.Add("easeType", iTween.EaseType.linear);
            _rotateParam.Add("loopType", iTween.LoopType.pingPong);

            for (int i = 0; i < m_laterns.Length; i++)
            {
                // The same parameter table is passed to every lantern, so all of them swing in
                // step.
                iTween.RotateTo(m_laterns[i], _rotateParam);
            }
        }

        /// <summary>
        /// 更新经验
        /// </summary>
        void UpdateExpImages()
        {
            string _curExp = PlayerPrefs.GetInt("ND_exp", 0).ToString();

            //将.toString后的字符串转化为数据
            int[] _expArray = new int[5];

            int _digitIndex = 0;

            // Right-aligns the digits in five slots. For example, exp 342 gives slots 0 and 1 as
            // hidden zeros and slots 2 to 4 as 3, 4 and 2. m_expImages needs at least five
            // entries.
            for (int i = 0; i < _expArray.Length; i++)
            {
                // With more than five digits this bound goes negative, so every slot takes a digit
                // and only the first five digits are shown.
                if (i < _expArray.Length - _curExp.Length)
                {
                    _expArray[i] = 0;
                    m_expImages[i].enabled = false;
                }
                else
                {
                    _expArray[i] = int.Parse(_curExp[_digitIndex].ToString());
                    m_expImages[i].enabled = true;
                    _digitIndex++;
                }
            }

            for (int i = 0; i < m_expImages.Length; i++)
            {
                // Hidden slots still receive the sprite for 0. m_numberSprites must be indexed by
                // digit value, 0 to 9.
                m_expImages[i].sprite = m_numberSprites[_expArray[i]];
            }
        }

        /// <summary>
        /// 根据状态显示隐藏道馆图片信息
        /// </summary>
        public void ShowDojoImageOrClose(int state)
        {
            // 1 shows the text animated, 2 shows it frozen, and 3 hides it. Any other value
            // changes nothing.
            switch (state)
            {
                case 1:
                    m_dojoTextAnimator.enabled = true;
                    m_dojoTextAnimator.gameObject.SetActive(true);
                    break;
                case 2:
                    m_dojoTextAnimator.enabled = false;
                    m_dojoTextAnimator.gameObject.SetActive(true);
                    break;
                case 3:
                    m_dojoTextAnimator.enabled = false;
                    m_dojoTextAnimator.gameObject.SetActive(false);
                    break;
            }


        }
    }
}

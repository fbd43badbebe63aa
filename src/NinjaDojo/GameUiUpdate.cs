/*
 * Draws numeric HUD values as digit sprites and switches labels between Chinese and English
 * sprites. Each update method splits a number into decimal digits and uses each digit to index a
 * sprite array, so m_numberSprites and m_numberSprites1 must hold the digits 0 to 9 in order.
 * Unused digit slots are hidden rather than showing zeros. Start reads
 * ArCher_PlayerState.Instance.Language once for the static labels, while the ready and start
 * message reads it on every call. UpdateExpPlusImages shows the bonus popup, and Update hides it
 * after a second.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace NinjaDojo
{
    public class GameUiUpdate : MonoBehaviour
    {
        public Image[] m_timeImgaes;            // 显示时间的数字图片
        public Sprite[] m_numberSprites;        // 数字图片的Sprite数组
        public Sprite[] m_numberSprites1;       // 数字图片的Sprite数组1
        public Image m_messageBG;                   // 消息背景图片
        public Image m_message;               // 游戏开始或者游戏结束时显示的消息图片
        public Sprite m_readySprit;             // 准备文字Sprite
        public Sprite m_startSprite;            // 开始文字Sprite
        public Sprite m_readySpritBG;              // 准备框SPrite
        public Sprite m_startSpriteBG;             // 开始框SPrit
        public Sprite startimageE;
        public Sprite readyimageE;
        public GameObject m_comboImage;         // Combo图片
        public Image[] m_comboImages;           // 显示连击数量的图片数组
        public Image[] m_expImages;             // 显示修炼几号的图片数组
        public Image[] m_expImagesEnd;              // 显示结束界面修炼几号的图片数组
        public GameObject m_expPlusImage;           // 经验值加成动画
        public Image[] m_expPlusImages;         // 显示经验值加成的图片数组
        public Image m_comboTimeImage;          // 剩余连击时间的图片数组
        public Animator m_comboNumberAnimator;  // ComboNumber的动画控制器
        /// <summary>
        /// Reset to 0 for each popup and advanced with scaled time in Update, so the popup stays up
        /// while the game is paused.
        /// </summary>
        private float m_expPlusTimer;           // 经验值增加提示计时器

        public Image lianji;                    //连击
        public Image xiulianjiehsu;             //修炼结束
        public Image xiuliandian;                //修炼点
        public Image again;                   //再试一次
        public Image back;                      //返回
        public Image quit;                      //退出游戏

        public Sprite lianjiC;
        public Sprite lianjiE;
        public Sprite xiulianjiehsuC;
        public Sprite xiulianjiehsuE;
        public Sprite xiuliandianC;
        public Sprite xiuliandianE;
        public Sprite againC;
        public Sprite againE;
        public Sprite backC;
        public Sprite backE;
        public Sprite quitC;
        public Sprite quitE;

        void Start()
        {
            //判断语言
            if (ArCher_PlayerState.Instance.Language == "English")
            {
                lianji.GetComponent<Image>().sprite = lianjiE;
                xiulianjiehsu.GetComponent<Image>().sprite = xiulianjiehsuE;
                xiuliandian.GetComponent<Image>().sprite = xiuliandianE;
                again.GetComponent<Image>().sprite = againE;
                back.GetComponent<Image>().sprite = backE;
                quit.GetComponent<Image>().sprite = quitE;
            }
            else if (ArCher_PlayerState.Instance.Language == "Chinese")
            {
                lianji.GetComponent<Image>().sprite = lianjiC;
                xiulianjiehsu.GetComponent<Image>().sprite = xiulianjiehsuC;
                xiuliandian.GetComponent<Image>().sprite = xiuliandianC;
                again.GetComponent<Image>().sprite = againC;
                back.GetComponent<Image>().sprite = backC;
                quit.GetComponent<Image>().sprite = quitC;
            }
        }

        void Update()
        {
            // The timer runs only while the popup is shown. Once it passes one second the popup
            // hides, and the next UpdateExpPlusImages resets the timer.
            if (m_expPlusImage.activeSelf)
            {
                m_expPlusTimer += Time.deltaTime;
                if (m_expPlusTimer > 1)
                {
                    m_expPlusImage.SetActive(false);
                }
            }
        }

        /// <summary>
        /// 更新显示时间的图片
        /// </summary>
        /// <param name="time"></param>
        public void UpdateTimeImages(int time)
        {
            // time is in seconds and is shown as m:ss; for example, 125 gives minutes 2, tens 0
            // and ones 5. The tens digit of the seconds runs from 0 to 5.
            int spriteIndex1 = time / 60;
            int spriteIndex2 = (time - spriteIndex1 * 60) / 10;
            int spriteIndex3 = time - spriteIndex1 * 60 - spriteIndex2 * 10;

            m_timeImgaes[0].sprite = m_numberSprites[spriteIndex1];
            m_timeImgaes[1].sprite = m_numberSprites[spriteIndex2];
            m_timeImgaes[2].sprite = m_numberSprites[spriteIndex3];
        }

        /// <summary>
        /// 更新Message文字图片
        /// </summary>
        /// <param name="isReady">是否为Ready图片</param>
        public void UpdateMessageImages(bool isReady)
        {
            if (isReady)
            {
                m_messageBG.sprite = m_readySpritBG;
                // The background sprite is the same in both languages; only the text sprite
                // follows Language.
                if (ArCher_PlayerState.Instance.Language == "English")
                {
                    m_message.sprite = readyimageE;
                }
                else if (ArCher_PlayerState.Instance.Language == "Chinese")
                {
                    m_message.sprite = m_readySprit;
                }


            }
            else
            {
                m_messageBG.sprite = m_startSpriteBG;
                if (ArCher_PlayerState.Instance.Language == "English")
                {
                    m_message.sprite = startimageE;
                }
                else if (ArCher_PlayerState.Instance.Language == "Chinese")
                {
                    m_message.sprite = m_startSprite;
                }
            }
        }

        /// <summary>
        /// 更新修炼几号文字图片
        /// </summary>
        /// <param name="exp">游戏获得的经验值</param>
        /// <param name="isTotal">是否为玩家修炼总经验值</param>
        public void UpdateExpImages(int exp, bool isTotal)
        {
            string expStr = exp.ToString();

            // Uses a right-aligned five-digit layout. For example, 123 has length 3, so slots 0
            // and 1 are hidden with digit 0, and slots 2, 3 and 4 take 1, 2 and 3 through index.
            int[] number = new int[5];
            Image[] imageArray;
            int index = 0;

            // true writes to m_expImages and false writes to m_expImagesEnd.
            if (isTotal)
            {
                imageArray = m_expImages;
            }
            else
            {
                imageArray = m_expImagesEnd;
            }

            for (int i = 0; i < number.Length; i++)
            {
                if (i < number.Length - expStr.Length)
                {
                    number[i] = 0;
                    imageArray[i].enabled = false;
                }
                else
                {
                    number[i] = int.Parse(expStr[index].ToString());
                    imageArray[i].enabled = true;
                    index++;
                }
            }

            // 更新修炼数字图片
            for (int i = 0; i < imageArray.Length; i++)
            {
                imageArray[i].sprite = m_numberSprites[number[i]];
            }
        }

        /// <summary>
        /// 更新连击数量
        /// </summary>
        /// <param name="combo">当前连击数</param>
        public void UpdateComboImages(int combo)
        {
            string comboStr = combo.ToString();
            // A single digit fills slot 0 and hides slot 1. Otherwise the first two characters are
            // shown; for example, 27 shows 2 and 7.
            if (comboStr.Length == 1)
            {
                m_comboImages[0].sprite = m_numberSprites1[int.Parse(comboStr)];
                m_comboImages[1].enabled = false;
            }
            else
            {
                m_comboImages[1].enabled = true;
                m_comboImages[0].sprite = m_numberSprites1[int.Parse(comboStr[0].ToString())];
                m_comboImages[1].sprite = m_numberSprites1[int.Parse(comboStr[1].ToString())];
            }

            // 改动动画播放速度
            m_comboNumberAnimator.speed = 1 / Time.timeScale;

            // Restarting at normalized time 0 replays the pop on every combo change, even if it is
            // already playing.
            m_comboNumberAnimator.Play("ComboNumber_01", 0, 0);
        }

        /// <summary>
        /// 更新获得修炼额外点数
        /// </summary>
        public void UpdateExpPlusImages(int expPlus)
        {
            string expPlusStr = expPlus.ToString();

            // Two-digit values fill slots 0 and 1 and hide slot 2. Other values are read as three
            // digits; for example, 150 shows 1, 5 and 0.
            if (expPlusStr.Length == 2)
            {
                m_expPlusImages[0].sprite = m_numberSprites1[int.Parse(expPlusStr[0].ToString())];
                m_expPlusImages[1].sprite = m_numberSprites1[int.Parse(expPlusStr[1].ToString())];
                m_expPlusImages[2].enabled = false;
            }
            else
            {
                m_expPlusImages[2].enabled = true;
                m_expPlusImages[0].sprite = m_numberSprites1[int.Parse(expPlusStr[0].ToString())];
                m_expPlusImages[1].sprite = m_numberSprites1[int.Parse(expPlusStr[1].ToString())];
                m_expPlusImages[2].sprite = m_numberSprites1[int.Parse(expPlusStr[2].ToString())];
            }

            // Restarting the timer keeps a new bonus on screen for a full second, even if one was
            // already showing.
            m_expPlusTimer = 0;
            m_expPlusImage.SetActive(true);
        }

        /// <summary>
        /// 更新连击剩余时间进度条
        /// </summary>
        /// <param name="time">剩余时间</param>
        /// <param name="total">连击总时间</param>
        public void UpdateComboTimeImage(float time, float total)
        {
            // For example, 1.5 of 3 seconds left gives 0.5; Unity clamps fillAmount to the range 0
            // to 1.
            m_comboTimeImage.fillAmount = time / total;
        }
    }
}

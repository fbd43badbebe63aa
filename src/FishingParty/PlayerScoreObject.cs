/*
 * Runs one player's score bar. Init sets the bar and score-text colours from hue values, shows the
 * marker only for the local player, and resets score and rank to 0. UpdateScore rewrites both
 * numbers, and PlayScoreAnim fires the animator's score trigger.
 */
using UnityEngine;
using UnityEngine.UI;

namespace FishingParty
{
    //游戏中每个玩家的分数条
    public class PlayerScoreObject : MonoBehaviour
    {
        [SerializeField]
        Image colorImage;
        [SerializeField]
        Text scoreText;
        [SerializeField]
        Text rankText;
        [SerializeField]
        GameObject mineObj;
        [SerializeField]
        Animator anim;

        public void Init(float color, float textColor, bool isMine)
        {
            // Hue runs 0–1 at full saturation and value, so 0 gives pure red.
            colorImage.color = Color.HSVToRGB(color, 1f, 1f);
            scoreText.color = Color.HSVToRGB(textColor, 1f, 1f);
            mineObj.SetActive(isMine);
            UpdateScore(0, 0);
        }

        public void PlayScoreAnim()
        {
            anim.SetTrigger("score");
        }

        public void UpdateScore(int score, int rank)
        {
            scoreText.text = score.ToString();
            rankText.text = rank.ToString();
        }
    }
}

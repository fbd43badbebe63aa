/*
 * Shows the floating score and coin gain for a catch, scaled up by fish level (level 3 gives 1.6
 * times). After showTime seconds it runs the callback once and destroys its own object.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace FishingParty
{
    //捕到鱼时飘出的分数和金币
    public class RewardObject : MonoBehaviour
    {
        [SerializeField]
        Text scoreText;
        [SerializeField]
        Text coinText;
        public float showTime = 1f;

        Action onDone;

        public void Init(int score, int coin, int fishLevel, Action onDone)
        {
            this.onDone = onDone;
            scoreText.text = "+" + score;
            coinText.text = "+" + coin;
            //鱼越大,奖励越大
            transform.localScale = Vector3.one * (1f + fishLevel * 0.2f);
            // Invoke looks the method up by name, so renaming Done breaks this call.
            Invoke("Done", showTime);
        }

        void Done()
        {
            if (onDone != null)
            {
                onDone();
            }
            Destroy(gameObject);
        }
    }
}

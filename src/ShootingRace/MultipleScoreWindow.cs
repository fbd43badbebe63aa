/*
 * End-of-match results window. Show walks every round in the rank, writes both players' round
 * scores, and lights a medal for whichever side scored more. It then takes the overall result from
 * forceWin or winnerId, runs the matching win, draw or lose effects, fills in the reward and
 * title, and activates itself. Init must run once to wire the again and exit buttons, and Restart
 * hides the window. Both buttons end the game before loading another panel.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace ShootingRace
{
    [System.Serializable]
    public class MultipleScoreWindow : MonoBehaviour
    {
        [SerializeField]
        private Button againBtn; 
        [SerializeField]
        private Button exitBtn;
        /// <summary>
        /// These arrays are indexed by round in Show and ShowErophy, so each needs at least as many
        /// entries as rank.turns.
        /// </summary>
        [SerializeField]
        private Text[] mScores;
        [SerializeField]
        private Text[] eScores;
        [SerializeField]
        private Image[] mErophys;
        [SerializeField]
        private Image[] eErophys;
        [SerializeField]
        private Image titlePic;
        [SerializeField]
        private Sprite[] titleSprites;
        [SerializeField]
        private GameObject winEffect;


        [SerializeField]
        private Text rewardText;



        enum State
        {
            win,
            draw,
            lose,
        }



        public void Init()
        {
            againBtn.onClick.AddListener(OnAgainBtnClick);
            exitBtn.onClick.AddListener(OnExitBtnClick);
        }

        public void Restart()
        {
            gameObject.SetActive(false);
        }


        public void Show(ShootingRaceJsonHelper.PlayerRank rank,bool forceWin=false)
        {
            var mId = ShootingRaceModel.Instance.myPlayer.id;
            // winState is reused: the loop sets it for each round's medals, and the result below
            // then replaces it.
            State winState = State.win;
            for (int i = 0; i < rank.turns.Count; i++)
            {
                int mScore = rank.GetTurnScore(mId,i);
                int eScore = rank.GetOtherTurnScore(mId, i);                
               
                // E.g. round scores of 18 to 12 light only this player's medal; 10 to 10 lights
                // neither.
                if (mScore > eScore)
                {
                    winState = State.win;
                }
                else if (mScore < eScore)
                {
                    winState = State.lose;
                }
                else
                {
                    winState = State.draw;
                }
                ShowErophy(winState, i);
                mScores[i].text = mScore.ToString();
                eScores[i].text = eScore.ToString();
            }
            // A forced win only sets the title, so Win's effect, sound and AddReward do not run on
            // this path.
            if (forceWin)
            {
                winState = State.win;
            }
            else
            {
                // The empty string, which CheckWinnerId sets on a tie, means a draw. Any id other
                // than this player's, including null, counts as a loss.
                if (rank.winnerId == ShootingRaceModel.Instance.myPlayer.id)
                {
                    winState = State.win;
                    Win();
                }
                else if (rank.winnerId == string.Empty)
                {
                    winState = State.draw;
                    Draw();
                }
                else
                {
                    winState = State.lose;
                    Lose();
                }
            }
            
            // The reward text is filled in for every outcome, after Win has called AddReward on a
            // normal win.
            rewardText.text = GameController.Instance.GetReward().ToString();
            ShowTitleImage(winState);
            gameObject.SetActive(true);
        }

        private void Win()
        {
             winEffect.SetActive(true);
             AudioController.Instance.PlayWinSound();
            GameController.Instance.AddReward();
        }
        private void Draw()
        {
             winEffect.SetActive(true);
        }
        private void Lose()
        {
            winEffect.SetActive(false);
             AudioController.Instance.PlayDefeatedSound();
        }


        /// <summary>
        /// Both buttons end the game first. Again then loads the match panel, while exit loads the
        /// mode panel.
        /// </summary>
        private void OnAgainBtnClick()
        {
            GameController.Instance.EndGame();
            UIManager.Instance.ShowMatchPanelLoading();
            gameObject.SetActive(false);
            AudioController.Instance.PlayUIBtnSound();
        }

        private void OnExitBtnClick()
        {
            GameController.Instance.EndGame();
            UIManager.Instance.ShowModePanelLoading();
            gameObject.SetActive(false);
            AudioController.Instance.PlayUIBtnSound();
        }


        /// <summary>
        /// 显示奖章
        /// </summary>
        /// <param name="state"></param>
        /// <param name="turnNum"></param>
        private void ShowErophy(State state,int turnNum)
        {
            // A draw hides both medals for that round.
            if (state == State.win)
            {
                mErophys[turnNum].gameObject.SetActive(true);
                eErophys[turnNum].gameObject.SetActive(false);
            }
            else if (state == State.lose)
            {
                mErophys[turnNum].gameObject.SetActive(false);
                eErophys[turnNum].gameObject.SetActive(true);
            }
            else
            {
                mErophys[turnNum].gameObject.SetActive(false);
                eErophys[turnNum].gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// 显示标题
        /// </summary>
        /// <param name="state"></param>
        private void ShowTitleImage(State state)
        {
            // The title sprites are ordered win, draw, lose, so titleSprites needs at least three
            // entries.
            if (state == State.win)
            {
                titlePic.sprite = titleSprites[0];
            }
            else if (state == State.draw)
            {
                titlePic.sprite = titleSprites[1];
            }
            else
            {
                titlePic.sprite = titleSprites[2];
            }
        }









    }
}

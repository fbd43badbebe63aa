/*
 * Serializable HUD view, not a MonoBehaviour, that GamePanelLogic holds as a field. It routes the
 * shoot button's press and release through an EventTrigger to callbacks supplied later. It also
 * shows turn, round, arrow and score state and spawns floating hit numbers. Init() must run once
 * to hook the buttons and the pause panel. Init(actions) may then be called for each game to swap
 * the callbacks, which the trigger closures read when an event fires. Restart sets roundNum to -1,
 * so the NewTurn(0) that follows always refreshes the round display.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;


namespace ShootingRace
{
    [System.Serializable]
    public class GamePanel
    {
        [SerializeField]
        private Button shoot;
        [SerializeField]
        private Button exitBtn;
        [SerializeField]
        private WindObject windObj;
        [SerializeField]
        private Text arrowText;
        [SerializeField]
        private Text mScoreText;
        [SerializeField]
        private Text eScoreText;
        [SerializeField]
        private Image roundImage;
        [SerializeField]
        private Sprite[] roundSprite;
        [SerializeField]
        private RoundTextObject roundObject;
        [SerializeField]
        private Text turnTipText;
        [SerializeField]
        private StopPanel stopPanel;

        [SerializeField]
        private HitText hitTextPrefab;
        [SerializeField]
        private Transform hitTextRoot;

        /// <summary>
        /// The trigger lambdas read these fields at event time, so replacing them through
        /// Init(actions) takes effect without registering the triggers again.
        /// </summary>
        private Action shootBtnDownAction;
        private Action shootBtnUpAction;
        private Action exitBtnAction;

        /// <summary>
        /// Index of the round currently displayed; -1 after Restart means none, so the next NewTurn
        /// always updates.
        /// </summary>
        private int roundNum ;



        public void Init()
        {
            exitBtn.onClick.AddListener(delegate ()
            {
                stopPanel.Show();
            });
            AddEventTrigger();
            // The pause panel's first callback leads to OnExitBtnClick; its second callback is
            // null.
            stopPanel.Init(()=> {
                OnExitBtnClick();
            },null);
           
        }

        public void Init(Action shootBtnDownAction,Action shootBtnUpAction,Action exitBtnAction)
        {
            this.shootBtnDownAction = shootBtnDownAction;
            this.shootBtnUpAction = shootBtnUpAction;
            this.exitBtnAction = exitBtnAction;
        }

        public void Restart()
        {
            // The first player starts with the shoot button enabled; the other player sees the
            // waiting tip until a turn message arrives.
            if (GameController.Instance.isFirstPlayer)
            {
                shoot.interactable = true;
                turnTipText.gameObject.SetActive(false);
            }
            else
            {
                shoot.interactable = false;
                turnTipText.gameObject.SetActive(true);
            }
            // Shows the per-turn arrow count with an "x" prefix, e.g. 3 becomes "x3".
            arrowText.text = "x" + GameController.Instance.GetTurnArrowNum().ToString();
            roundNum = -1;
            NewTurn(0);
        }



        public void TurnTaken(string curId)
        {
            // Only the player whose id matches the next player's id may shoot; everyone else gets
            // the disabled button and the tip.
            if (curId == ShootingRaceModel.Instance.myPlayer.id)
            {
                Debug.Log("轮到我了 ");
                shoot.interactable = true;
                turnTipText.gameObject.SetActive(false);
            }
            else
            {
                Debug.Log("轮到对方了 ");
                shoot.interactable = false;
                turnTipText.gameObject.SetActive(true);
            }
        }

        public void EndGame()
        {
            shoot.interactable = false;
        }

        public void ShowHitText(int value)
        {
            var hitText = GameObject.Instantiate(hitTextPrefab.gameObject, hitTextRoot).GetComponent<HitText>();
            hitText.Init(value);
        }

        public void UpdateScore(int mSore,int eScore)
        {
            mScoreText.text = mSore.ToString();
            eScoreText.text = eScore.ToString();
        }

        public void UpdateArrow(int num)
        {
            arrowText.text = "x" + num.ToString();
        }

        public void UpdateRound(int roundNum)
        {
            // roundNum indexes roundSprite directly, so it must be within the array. The wind
            // display is shown only after the round-0 banner hides.
            roundImage.sprite = roundSprite[roundNum];
            roundObject.Show(roundNum, () =>
            {
                if (roundNum == 0)
                {
                    windObj.Show();
                }
            });
        }

        public void NewTurn(int newNum)
        {
            // Only a change of round refreshes the banner and zeroes both scores. E.g. with
            // roundNum 0, NewTurn(1) shows round 1 and sets the scores to 0:0, while NewTurn(0)
            // does nothing.
            if (roundNum != newNum)
            {
                roundNum = newNum;
                UpdateRound(newNum);
                UpdateScore(0, 0);
            }

        }
        /// <summary>
        /// Runs the supplied exit callback first (online it leaves the challenge), then ends the
        /// game and loads the mode panel.
        /// </summary>
        private void OnExitBtnClick()
        {
            if(exitBtnAction!=null)
               exitBtnAction();
            GameController.Instance.EndGame();
            UIManager.Instance.ShowModePanelLoading();
            AudioController.Instance.PlayUIBtnSound();
        }

        



        private void AddEventTrigger()
        {
            // Reuses an EventTrigger already on the button or adds one. Entries are appended, so
            // each call adds another pair of handlers.
            var ev = shoot.GetComponent<EventTrigger>();
            if (ev==null)
            {
                ev = shoot.gameObject.AddComponent<EventTrigger>();
            }
            //pointerDown
            EventTrigger.Entry downEntry = new EventTrigger.Entry();
            // Shooting does not use the Button's onClick: pressing starts the draw and releasing
            // fires, which matches GamePanelLogic's Draw and Shoot.
            downEntry.eventID = EventTriggerType.PointerDown;
            downEntry.callback.AddListener((data) =>
            {
                Debug.Log("event trigger down");
                if (shootBtnDownAction != null)
                    shootBtnDownAction();
            });
            ev.triggers.Add(downEntry);
            //pointerup
            EventTrigger.Entry upEntry = new EventTrigger.Entry();
            upEntry.eventID = EventTriggerType.PointerUp;
            upEntry.callback.AddListener((data)=>{
                Debug.Log("event trigger up");
                if (shootBtnUpAction != null)
                    shootBtnUpAction();
            });
            ev.triggers.Add(upEntry);
        }



    }
}

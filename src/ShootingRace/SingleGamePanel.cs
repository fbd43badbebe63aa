/*
 * Holds the in-game HUD for single-player mode as a serializable helper owned by another
 * component. Init wires the shoot button through pointer-down and pointer-up events and wires the
 * exit button. Restart fills the level title, arrow count, wind display and star conditions for a
 * new round. UpdateStar and ShowHitText react to each hit reported by the owner.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.EventSystems;

namespace ShootingRace
{
    [Serializable]
    public class SingleGamePanel
    {
        [SerializeField]
        Button shoot;
        [SerializeField]
        Button exitBtn;
        [SerializeField]
        WindObject windObj;
        [SerializeField]
        Text arrowText;
        [SerializeField]
        Text levelText;   
        [SerializeField]
        HitText hitTextPrefab;
        [SerializeField]
        Transform hitTextRoot;
        [SerializeField]
        SingleConditionObject condition;

        System.Action shootBtnDownAction;
        System.Action shootBtnUpAction;
        System.Action exitBtnAction;
      
        /// <summary>
        /// Star level last shown this round; Restart resets it to 0.
        /// </summary>
        int curLevel;
        public void Init(System.Action shootBtnDownAction, System.Action shootBtnUpAction)
        {
            this.shootBtnDownAction = shootBtnDownAction;
            this.shootBtnUpAction = shootBtnUpAction;           
            exitBtn.onClick.AddListener( OnExitBtnClick);
            // Hold-and-release shooting needs press and release as separate events, which a Button
            // onClick cannot give, hence the EventTrigger entries.
            AddEventTrigger();
        }

        public void Restart(int levelId)
        {
            if (ArCher_PlayerState.Instance.Language == "English")
            {
                levelText.text = levelId.ToString() + " shut";
            }
            else if (ArCher_PlayerState.Instance.Language == "Chinese")
            {
                levelText.text = "第 " + levelId.ToString() + " 关";
            }
            curLevel = 0;
            windObj.Show();
            arrowText.text ="x"+ GameController.Instance.GetTurnArrowNum().ToString();
            condition.InitCondition();
        }

        public void UpdateStar( Result result)
        {
            int? level= LevelCondition.LevelIGet(result,GameController.Instance.GetLevelCondition());
            Debug.Log("get level:"  + level);
            // Stars are replayed only when the computed level changes. For example, curLevel 1 and
            // a result worth 2 calls condition.UpdateStar(2) and plays the cheer once. A null
            // level leaves everything as it is.
            if (level != null && curLevel != level)
            {
                curLevel = level.Value;
                condition.UpdateStar(curLevel);
                AudioController.Instance.PlayPeopleHappySound();
            }
        }

        public void UpdateArrow(int num)
        {
            arrowText.text = "x"+num.ToString();
        }

        public void ShowHitText(int value)
        {
            // Each hit spawns a new HitText under hitTextRoot showing the ring value.
            HitText text = GameObject.Instantiate(hitTextPrefab.gameObject, hitTextRoot).GetComponent<HitText>();
            text.Init(value);
        }
        
        private void AddEventTrigger()
        {
            // Reuses an existing EventTrigger or adds one. Every call appends another down/up
            // pair, so calling Init twice would fire each callback twice per press.
            var trigger = shoot.GetComponent<EventTrigger>();
            if (trigger == null)
            {
                trigger = shoot.gameObject.AddComponent<EventTrigger>();
            }
            //添加事件监听
            EventTrigger.Entry down = new EventTrigger.Entry();
            down.eventID = EventTriggerType.PointerDown;
            down.callback.AddListener((data) => {

                Debug.Log("event trigger down");
                if (shootBtnDownAction != null)
                {
                    shootBtnDownAction();
                }                  
            });
            trigger.triggers.Add(down);
            EventTrigger.Entry up = new EventTrigger.Entry();
            up.eventID = EventTriggerType.PointerUp;
            up.callback.AddListener((data) => {            
                Debug.Log("event trigger up");
                if (shootBtnUpAction != null)
                {
                    shootBtnUpAction();
                }              
            });
            trigger.triggers.Add(up);
        }

        void OnExitBtnClick()
        {
            // Ends the game before showing the single-mode loading panel.
            GameController.Instance.EndGame();
            UIManager.Instance.ShowSingleModePanelLoading();
            AudioController.Instance.PlayUIBtnSound();
        }

        class PanelAnimation : MonoBehaviour
        {
        }
    }
}

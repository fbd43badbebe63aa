/*
 * Runs a single-player shooting round. Pressing the shoot button draws a new arrow and releasing
 * it fires, while isFrozen blocks further draws until Defrost runs a fixed time after the arrow's
 * hit event. Hits are tallied into result by ring and update the HUD stars, and once the round's
 * arrows are spent, Defrost shows the score window and saves the result. Scene event handlers are
 * subscribed on Show and removed on Hide, so the two must alternate.
 */
using UnityEngine;

namespace ShootingRace
{
    public  class SingleGamePanelLogic : PanelBase, ShootInterface
    {
        [SerializeField]
        SingleGamePanel panel;
        [SerializeField]
        public SingleScoreWindow scoreWindow;

        public bool isFrozen = false;//是否冰冻
        public bool isDrawing = false;//是否正在拉弓
        int arrowNum = 0;//剩余弓箭数
        public Result result;//结果

        private void Start()
        {
            //初始化面板
            panel.Init(Draw, Shoot);
            scoreWindow.Init();
        }

        private void OnDestroy()
        {
           
        }

        void Restart()
        {
            isFrozen = false;
            isDrawing = false;
            result = new Result();
            arrowNum = GameController.Instance.GetTurnArrowNum();
            panel.Restart(GameController.Instance.GetLevelId());
            scoreWindow.Restart();
            SetGameEventListener(true);
        }

        public override void Show()
        {
            base.Show();
            Restart();
        }

        public override void Hide()
        {
            base.Hide();
            SetGameEventListener(false);
        }
        /// <summary>
        /// 拉弓（召唤弓箭）
        /// </summary>
        public void Draw()
        {
            // isFrozen stays set from the draw until Defrost, so only one arrow is in play at a
            // time.
            if (isFrozen||isDrawing)
            {
                return;
            }
            if (arrowNum <= 0)
            {
                Debug.Log("该回合弓箭数已用完");
            }
            else
            {
                SceneManager.Instance.GenerateArrow(0);
                AudioController.Instance.PlayDrawSound();
                arrowNum--;
                isDrawing = true;
                isFrozen = true;
                //更新弓箭数量
                panel.UpdateArrow(arrowNum);
            }
        }
        /// <summary>
        /// 射击
        /// </summary>
        public void Shoot()
        {
            if (isDrawing)
            {           
                isDrawing = false;
                //射箭
                SceneManager.Instance.ShootArrow();
                AudioController.Instance.PlayShootSound();
            }
        }

        private void SceneManager_ArrowShootEvent(ShootingRaceArrow arrow)
        {
           
        }

        private void SceneManager_ArrowHitEvent(ShootingRaceArrow arrow)
        {
            Debug.Log("这次击中：" +arrow.hitCircleId);
            // ringHit is indexed by the hit ring id, so the id must fall inside its bounds.
            result.ringHit[arrow.hitCircleId]++;
            panel.UpdateStar(result);
            panel.ShowHitText(arrow.hitCircleId);
            // Defrost is scheduled only here, so freezing lifts and the round can end only after a
            // hit event arrives. Invoke calls it by name.
            Invoke("Defrost", GameController.lookatTargetTime);
            if (arrow.hitCircleId==0)
            {
                AudioController.Instance.PlayPeopleUnhappySound();
            }
        }

       

        /// <summary>
        /// 解除冰冻
        /// </summary>
        void Defrost()
        {
            isFrozen = false;          
            //还原场景
            SceneManager.Instance.RecoverScene();
            // For example, with 3 arrows the third draw leaves arrowNum at 0, and the Defrost
            // after its hit opens the score window.
            if (arrowNum<=0)
            {
                Debug.Log("该回合弓箭数已用完 结束游戏" );
                //结束游戏
                scoreWindow.Show(result);
                GameController.Instance.SaveSingleGameData(result);
            }          
        }

        void SetGameEventListener(bool add)
        {
            if (add)
            {
                SceneManager.Instance.ArrowShootEvent += SceneManager_ArrowShootEvent;
                SceneManager.Instance.ArrowHitEvent += SceneManager_ArrowHitEvent;
            }
            else
            {
                SceneManager.Instance.ArrowShootEvent -= SceneManager_ArrowShootEvent;
                SceneManager.Instance.ArrowHitEvent -= SceneManager_ArrowHitEvent;
            }
        }
    }
}

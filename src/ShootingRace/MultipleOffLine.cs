/*
 * Runs an offline versus match against a robot. Init adds the robot to the model and starts the
 * game after matchTime. SetGamePanel then builds the turn count and rank table and gives the first
 * turn to the player. Each of the player's hits scores, and after lookatTargetTime Defrost lets
 * the player shoot again. Once the turn's arrows are spent, RobotTurn scores random rings and then
 * opens the next turn or shows the result window.
 */
using System.Collections;
using UnityEngine;

namespace ShootingRace
{
    //离线对战：机器人对手
    public class MultipleOffLine : MonoBehaviour, ShootInterface
    {
        public static string robotName = "Robot";
        public float matchTime = 2f;//匹配到机器人的时间
        public float robotShootTime = 2f;//机器人每箭用时
        public int robotMinRing = 5;//机器人最低环数

        private MatchPanel matchPanel;
        private GamePanel gamePanel;
        private MultipleScoreWindow scoreWindow;
        private ShootingRaceJsonHelper.PlayerRank rank;

        private int turnNum;
        private int curTurn;
        private int turnArrowNum;
        private bool isMyTurn;
        /// <summary>
        /// Set when an arrow is drawn and cleared by Defrost after its hit, so no arrow can be
        /// drawn while one is in flight.
        /// </summary>
        private bool isFrozen;
        /// <summary>
        /// True between Draw and Shoot; Shoot does nothing otherwise.
        /// </summary>
        private bool isDrawing;

        public void SetMatchPanel(MatchPanel matchPanel)
        {
            this.matchPanel = matchPanel;
        }

        public void Init()
        {
            ShootingRaceModel.Instance.AddPlayer(robotName, robotName, false);
            matchPanel.UpdatePlayerList();
            Invoke("StartGame", matchTime);
        }

        void StartGame()
        {
            GameController.Instance.StartGame(UIManager.Instance.multipleModePanel.GetChosenId(), true);
        }

        public void SetGamePanel(GamePanel gamePanel, MultipleScoreWindow scoreWindow)
        {
            this.gamePanel = gamePanel;
            this.scoreWindow = scoreWindow;
            gamePanel.Init(Draw, Shoot, null);
            // Integer division of the totals, so 6 arrows at 3 per turn give 2 turns and any
            // remainder is dropped.
            turnNum = GameController.Instance.GetSingleArrowNum() / GameController.Instance.GetTurnArrowNum();
            rank = new ShootingRaceJsonHelper.PlayerRank();
            rank.Init(turnNum);
            curTurn = 0;
            // Removing first keeps the handler from being added twice if SetGamePanel runs again
            // on this object.
            SceneManager.Instance.ArrowHitEvent -= OnArrowHit;
            SceneManager.Instance.ArrowHitEvent += OnArrowHit;
            MyTurn();
        }

        void OnDestroy()
        {
            if (SceneManager.Instance != null)
                SceneManager.Instance.ArrowHitEvent -= OnArrowHit;
        }

        void MyTurn()
        {
            isMyTurn = true;
            turnArrowNum = GameController.Instance.GetTurnArrowNum();
            gamePanel.TurnTaken(ShootingRaceModel.Instance.myPlayer.id);
            gamePanel.UpdateArrow(turnArrowNum);
            SceneManager.Instance.EnableShoot(true, this);
            SceneManager.Instance.EnableGyro(true);
        }

        public void Draw()
        {
            if (!isMyTurn || isFrozen || isDrawing || turnArrowNum <= 0)
            {
                return;
            }
            SceneManager.Instance.GenerateArrow(0);
            AudioController.Instance.PlayDrawSound();
            turnArrowNum--;
            isFrozen = true;
            isDrawing = true;
            gamePanel.UpdateArrow(turnArrowNum);
        }

        public void Shoot()
        {
            if (isDrawing)
            {
                isDrawing = false;
                SceneManager.Instance.ShootArrow();
                AudioController.Instance.PlayShootSound();
            }
        }

        void OnArrowHit(ShootingRaceArrow arrow)
        {
            // Only the player's own arrows score here; the robot's points come from RobotTurn.
            if (!arrow.isMyArrow)
            {
                return;
            }
            AddScore(ShootingRaceModel.Instance.myPlayer.id, arrow.hitCircleId);
            // The delay keeps the camera on the target, where SceneManager turned it on the hit,
            // until Defrost recovers the scene.
            Invoke("Defrost", GameController.lookatTargetTime);
        }

        void AddScore(string playerId, int score)
        {
            rank.Add(playerId, score, curTurn);
            gamePanel.ShowHitText(score);
            string myId = ShootingRaceModel.Instance.myPlayer.id;
            // The panel gets both sides' scores for the current turn only.
            gamePanel.UpdateScore(rank.GetTurnScore(myId, curTurn), rank.GetOtherTurnScore(myId, curTurn));
        }

        void Defrost()
        {
            isFrozen = false;
            SceneManager.Instance.RecoverScene();
            if (turnArrowNum <= 0)
            {
                StartCoroutine("RobotTurn");
            }
        }

        //机器人回合
        IEnumerator RobotTurn()
        {
            isMyTurn = false;
            SceneManager.Instance.EnableShoot(false, null);
            SceneManager.Instance.EnableGyro(false);
            gamePanel.TurnTaken(robotName);
            for (int i = 0; i < GameController.Instance.GetTurnArrowNum(); i++)
            {
                yield return new WaitForSeconds(robotShootTime);
                // Integer Random.Range excludes its upper bound, so rings run from robotMinRing to
                // 10.
                AddScore(robotName, Random.Range(robotMinRing, 11));
            }
            yield return new WaitForSeconds(GameController.lookatTargetTime);
            // The turn advances only after the robot has shot, so every turn is the player first,
            // then the robot.
            curTurn++;
            if (curTurn < turnNum)
            {
                gamePanel.NewTurn(curTurn);
                MyTurn();
            }
            else
            {
                rank.CheckWinnerId();
                scoreWindow.Show(rank);
                gamePanel.EndGame();
            }
        }
    }
}

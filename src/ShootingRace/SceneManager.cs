/*
 * Runs the shooting range: moves the target along a path, aims the hand by gyroscope, and makes,
 * pools and fires arrows. The bow's PullDown and PullUp reach the mode's handler as Draw and
 * Shoot, and the handler then calls GenerateArrow and ShootArrow. A local hit returns through
 * OnArrowHit and is broadcast as ArrowHitEvent. The other player's arrow is replayed from
 * ArrowData, and its landing raises the same event.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ShootingRace
{
    //靶场管理器：靶子移动、弓箭生成与发射、镜头，另一玩家弓箭的回放
    public class SceneManager : MonoBehaviour
    {
        private static SceneManager instance;
        public static SceneManager Instance
        {
            get
            {
                if (instance == null)
                {
                    // Found lazily if read before this object's Awake has run.
                    instance = FindObjectOfType<SceneManager>();
                }
                return instance;
            }
        }

        public event Action<ShootingRaceArrow> ArrowGenerateEvent;
        public event Action<ShootingRaceArrow> ArrowShootEvent;
        public event Action<ShootingRaceArrow> ArrowHitEvent;

        public ShootingRaceArrow[] arrowPrefabs;
        public Transform target;//靶子
        public Transform[] curvyPaths;//靶子移动路线，子物体为路点
        public HandAction hand;//手（陀螺仪瞄准）
        public CameraController cameraController;
        public TimeScaleController timeScaleController;
        public BreathCtrl breathCtrl;

        ShootInterface handler;
        bool shootEnabled;
        bool gyroEnabled;
        /// <summary>
        /// Gyro attitude at the moment the gyro was enabled; aim is measured from it.
        /// </summary>
        Quaternion gyroOrigin;
        Quaternion aimOrigin;
        Transform path;
        int pointIndex;
        float moveSpeed;
        ShootingRaceArrow curArrow;
        ShootingRaceArrow otherArrow;
        Transform otherRoot;
        List<ShootingRaceArrow> arrows = new List<ShootingRaceArrow>();
        Dictionary<int, Stack<ShootingRaceArrow>> pool = new Dictionary<int, Stack<ShootingRaceArrow>>();

        void Awake()
        {
            instance = this;
            hand.Init();
            aimOrigin = hand.transform.localRotation;
            // Holder for the other player's arrow pose, passed to Restart as both draw and shoot
            // direction.
            otherRoot = new GameObject("OtherShootRoot").transform;
        }

        void Update()
        {
            if (gyroEnabled)
            {
                // The rest aim is followed by the rotation since enabling, so an unmoved phone
                // leaves the hand at aimOrigin.
                hand.transform.localRotation = aimOrigin * Quaternion.Inverse(gyroOrigin) * Input.gyro.attitude;
            }
            //靶子沿路线移动
            if (path != null && path.childCount > 1)
            {
                Vector3 next = path.GetChild(pointIndex).position;
                target.position = Vector3.MoveTowards(target.position, next, moveSpeed * Time.deltaTime);
                // Exact equality works because MoveTowards lands exactly on next once it is within
                // one step.
                if (target.position == next)
                {
                    // Wraps past the last waypoint so the target loops; with 3 points the index
                    // runs 0, 1, 2, 0.
                    pointIndex = (pointIndex + 1) % path.childCount;
                }
            }
        }

        //弓：拉弓、松弦
        void PullDown()
        {
            if (shootEnabled && handler != null)
                handler.Draw();
        }

        void PullUp()
        {
            if (shootEnabled && handler != null)
                handler.Shoot();
        }

        public void GenerateScene(int curvyId, float targetMoveSpeed, ShootInterface handler, bool isFirstPlayer)
        {
            // Clearing first means no arrow or pooled arrow carries over into the new scene.
            ClearScene();
            path = curvyPaths[curvyId];
            pointIndex = 0;
            moveSpeed = targetMoveSpeed;
            // The target is placed on waypoint 0 while pointIndex is 0, so the first Update moves
            // the index on to waypoint 1.
            target.position = path.GetChild(0).position;
            EnableShoot(isFirstPlayer, handler);
            EnableGyro(isFirstPlayer);
        }

        public void GenerateArrow(int typeId)
        {
            curArrow = GetArrow(typeId);
            // The flag is true here and false in the replay of the other player's arrow.
            curArrow.Restart(true, hand.drawDir, hand.shootDir);
            hand.Draw();
            breathCtrl.Breathe(true);
            cameraController.AimAtTarget();
            if (ArrowGenerateEvent != null)
                ArrowGenerateEvent(curArrow);
        }

        public void ShootArrow()
        {
            if (curArrow == null)
            {
                return;
            }
            curArrow.Move();
            hand.Shoot();
            breathCtrl.Breathe(false);
            cameraController.LookAtArrow(curArrow.transform);
            timeScaleController.StartChange();
            if (ArrowShootEvent != null)
                ArrowShootEvent(curArrow);
        }

        public void RecoverScene()
        {
            timeScaleController.StopChange();
            cameraController.Recover();
        }

        public void ClearScene()
        {
            foreach (ShootingRaceArrow arrow in arrows)
            {
                Destroy(arrow.gameObject);
            }
            arrows.Clear();
            // Every pooled arrow is also in arrows and was just destroyed, so the pool is emptied
            // with them.
            pool.Clear();
            curArrow = null;
            otherArrow = null;
            path = null;
            EnableShoot(false, null);
            handler = null;
            EnableGyro(false);
            RecoverScene();
        }

        public void EnableGyro(bool enable)
        {
            gyroEnabled = enable;
            Input.gyro.enabled = enable;
            // Taking the attitude here makes the current phone pose the new zero and snaps the
            // hand back to rest.
            gyroOrigin = Input.gyro.attitude;
            hand.transform.localRotation = aimOrigin;
        }

        public void EnableShoot(bool enable, ShootInterface handler)
        {
            shootEnabled = enable;
            // Null keeps the previous handler, so switching shooting off does not forget who
            // handles it.
            if (handler != null)
                this.handler = handler;
        }

        public ShootingRaceJsonHelper.ArrowData ToArrowData(ShootingRaceArrow arrow)
        {
            // The index is the arrow's place in arrows, or -1 if another manager made it; the
            // score is hitCircleId.
            return new ShootingRaceJsonHelper.ArrowData(arrows.IndexOf(arrow), arrow.transform.position, arrow.transform.eulerAngles,
                hand.transform.localEulerAngles, target.position, arrow.hitCircleId);
        }

        //另一玩家：箭产生
        public void UpdateArrowGenerate(ShootingRaceJsonHelper.ArrowData data)
        {
            otherRoot.position = data.pos;
            otherRoot.eulerAngles = data.forward;
            otherArrow = GetArrow(0);
            otherArrow.Restart(false, otherRoot, otherRoot);
            // The target jumps to where the other player saw it, so the replayed shot lines up.
            target.position = data.targetPos;
        }

        //另一玩家：箭射出
        public void UpdateArrowStart(ShootingRaceJsonHelper.ArrowData data)
        {
            if (otherArrow == null)
            {
                // A start or landing that arrives without a generate still replays, because the
                // arrow is created first.
                UpdateArrowGenerate(data);
            }
            otherRoot.position = data.pos;
            otherRoot.eulerAngles = data.forward;
            otherArrow.Move();
            cameraController.LookAtArrow(otherArrow.transform);
        }

        //另一玩家：箭命中
        public void UpdateArrowEnd(ShootingRaceJsonHelper.ArrowData data)
        {
            if (otherArrow == null)
            {
                UpdateArrowGenerate(data);
            }
            // Detached and placed at the reported landing pose, overriding wherever the local
            // flight ended.
            otherArrow.transform.SetParent(null);
            otherArrow.SetPosition(data.pos, data.forward);
            otherArrow.StopMove();
            otherArrow.hitCircleId = data.score;
            cameraController.LookAtTarget(target);
            if (ArrowHitEvent != null)
                ArrowHitEvent(otherArrow);
            otherArrow = null;
        }

        ShootingRaceArrow GetArrow(int typeId)
        {
            Stack<ShootingRaceArrow> stack;
            // Reuses the most recently reset arrow of this type; otherwise it instantiates one and
            // tracks it for ClearScene.
            if (pool.TryGetValue(typeId, out stack) && stack.Count > 0)
            {
                ShootingRaceArrow pooledArrow = stack.Pop();
                pooledArrow.gameObject.SetActive(true);
                return pooledArrow;
            }
            ShootingRaceArrow arrow = Instantiate(arrowPrefabs[typeId].gameObject).GetComponent<ShootingRaceArrow>();
            arrow.Init(typeId, OnArrowHit, OnArrowReset);
            arrows.Add(arrow);
            return arrow;
        }

        void OnArrowHit(ShootingRaceArrow arrow)
        {
            timeScaleController.StopChange();
            cameraController.LookAtTarget(target);
            if (ArrowHitEvent != null)
                ArrowHitEvent(arrow);
        }

        void OnArrowReset(ShootingRaceArrow arrow, int typeId)
        {
            arrow.gameObject.SetActive(false);
            if (!pool.ContainsKey(typeId))
            {
                pool[typeId] = new Stack<ShootingRaceArrow>();
            }
            pool[typeId].Push(arrow);
        }
    }
}

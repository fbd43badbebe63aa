/*
 * Swims a fish around a closed loop of waypoints, the children of curvy, until its life reaches 0.
 * Update does nothing until Init has set the route, and the end of the death animation destroys
 * the object.
 */
using UnityEngine;

namespace FishingParty
{
    //鱼:沿着路线一直游,血量为0时被捕
    public class FishObject : MonoBehaviour
    {
        public int id;
        public int typeId;
        public int life;
        public int score;
        public int coin;
        public float speed = 2f;

        Transform curvy;
        int pointIndex;
        FishAction fishAction;

        public void Init(int id, int typeId, int life, int score, int coin, Transform curvy)
        {
            this.id = id;
            this.typeId = typeId;
            this.life = life;
            this.score = score;
            this.coin = coin;
            this.curvy = curvy;
            pointIndex = 0;
            // It starts on point 0 with index 0, so the first Update reaches its target, moves on
            // to point 1 and turns toward it.
            transform.position = curvy.GetChild(0).position;
            fishAction = GetComponent<FishAction>();
            fishAction.DieAnimFinished = () => { Destroy(gameObject); };
        }

        void Update()
        {
            if (life <= 0 || curvy == null)
            {
                return;
            }
            //游到下一个路点
            Vector3 target = curvy.GetChild(pointIndex).position;
            transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
            // Exact equality works because MoveTowards returns the target itself once it is within
            // one step.
            if (transform.position == target)
            {
                // Wraps around: with 4 points, point 3 leads back to point 0.
                pointIndex = (pointIndex + 1) % curvy.childCount;
                transform.LookAt(curvy.GetChild(pointIndex));
            }
        }

        public void GetHit(int damage)
        {
            // Plays only the hit reaction; damage is ignored here because FishManager changes
            // life.
            fishAction.GetHit();
        }

        public void Die()
        {
            life = 0;
            fishAction.Die();
        }
    }
}

/*
 * Runs one reusable arrow through its life. Init stores the callbacks and the Rigidbody, and
 * Restart parks the arrow, kinematic, under a draw transform. Move launches it from the shoot
 * transform with forward speed plus a sideways wind push. The first trigger contact records which
 * ring was struck and reports it. Sixty seconds after Move, Reset clears the hit flag and hands
 * the arrow back through the reset callback with its type id. Init must run before Restart or
 * Move, since both use the stored Rigidbody.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;
using DG.Tweening;

namespace ShootingRace
{
    public class ShootingRaceArrow : MonoBehaviour
    {
        private int typeId;
        private Action<ShootingRaceArrow, int> resetAction;
        private Action<ShootingRaceArrow> hitAction;
        /// <summary>
        /// Makes OnTriggerEnter act only on the first contact until Reset clears it.
        /// </summary>
        private bool hasHit = false;
        public bool isMyArrow = false;
        Rigidbody rigid;
        Transform shootRoot;
        public GameObject windEffect;

        //正常速度
        public int normalSpeed;
        //减速
        public int slowSpeed;

        /// <summary>
        /// Ring number parsed from the struck collider's name; 0 means no ring.
        /// </summary>
        public int hitCircleId;

        void Start()
        {
        }

        public void Restart(bool isMyArrow, Transform drawRoot,Transform  shootRoot)
        {
            hitCircleId = 0;
            this.shootRoot = shootRoot;
            this.isMyArrow = isMyArrow;
            this.transform.SetParent(drawRoot);
            this.transform.localPosition = Vector3.zero;
            this.transform.localRotation = Quaternion.identity;

            // Kept kinematic while parked so physics does not pull the arrow off the draw root.
            this.rigid.isKinematic = true;
        }

        public void Move()
        {
            //let the rotation forward=shoot root's move forward

            this.transform.position = shootRoot.position;
            this.transform.eulerAngles = shootRoot.eulerAngles;
            // Detached before velocity is set so the arrow flies in world space instead of
            // following the bow.
            this.transform.SetParent(null);

            // Wind term lies along the arrow's right axis: with normalSpeed 50, wind 2 and windArg
            // 1.5, velocity is 50 forward plus 3 to the right.
            rigid.velocity = this.transform.forward * normalSpeed
                 + this.transform.right * GameController.Instance.GetWind() * GameController.Instance.windArg;
            rigid.isKinematic = false;
            windEffect.SetActive(true);
            // Called by method name, so the arrow is returned after this delay even if it never
            // hit anything.
            Invoke("Reset", 60);
        }

        public void StopMove()
        {
            rigid.isKinematic = true;
            rigid.velocity = Vector3.zero;
            windEffect.SetActive(false);

            AudioController.Instance.PlayArrowHitSound();
        }

        public void SetPosition(Vector3 pos, Vector3 dir)
        {
            Debug.Log("set arrow:" + pos + "," + dir);
            this.transform.position = pos;
            this.transform.eulerAngles = dir;
        }

        public bool IsMoving()
        {
            // Exact comparison, so any nonzero component counts as moving; StopMove sets velocity
            // to exactly zero.
            if (rigid.velocity != Vector3.zero)
            {
                return true;
            }
            return false;
        }
        public void Init(int typeId, Action<ShootingRaceArrow> hitAction, Action<ShootingRaceArrow, int> resetAction)
        {
            this.typeId = typeId;
            this.hitAction = hitAction;
            this.resetAction = resetAction;
            rigid = this.transform.GetComponent<Rigidbody>();
        }

        private void OnTriggerEnter(Collider other)
        {
            if (!hasHit)
            {
                hasHit = true;
                Debug.Log("hit " + other.transform.name);
                // The first run of digits in a "circle" name is the ring number, so "circle3"
                // gives 3; if there are no digits, hitCircleId keeps its current value but the
                // arrow still stops.
                if (other.transform.name.Contains("circle"))
                {
                    string pat = @"(\d+)";
                    Match m = Regex.Match(other.transform.name, pat);
                    Debug.Log(m.Groups[1].Value);
                    if (!string.IsNullOrEmpty(m.Groups[1].Value))
                    {
                        hitCircleId = int.Parse(m.Groups[1].Value);
                    }
                    StopMove();


                }
                else if (other.transform.name=="stopArrow" || other.transform.name.Contains("ground"))
                {
                    hitCircleId = 0;
                    StopMove();
                }
                else if (other.transform.name == "stopFollow")
                {
                    hitCircleId = 0;
                }

                // Runs for every first contact of the local player's arrow, including names that
                // match no branch above.
                if (isMyArrow)
                {
                    hitAction(this);
                }
            }
        }

       //still is moving,but move fast normally
        private void AccelerateArrow()
        {
            // Replaces the whole velocity, so any wind component is dropped.
            rigid.velocity = this.transform.forward * normalSpeed;
        }

        private void Slow()
        {
            rigid.velocity = this.transform.forward * slowSpeed;
        }


        //重置箭
        private void Reset()
        {
            // Position and kinematic state are left as they are; the next Restart sets both.
            hasHit = false;
            isMyArrow = false;
            this.transform.SetParent(null);
            resetAction(this, typeId);

        }
    }
}

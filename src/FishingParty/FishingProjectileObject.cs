/*
 * Flies a net projectile straight ahead until it enters a trigger or flyTime runs out, then
 * reports where it stopped through onHit and hands itself back through putBack with its type id.
 * Init must set both callbacks before the first Hit.
 */
using System;
using UnityEngine;

namespace FishingParty
{
    //射出去的渔网弹,碰到东西或飞够时间就落下撒网
    public class FishingProjectileObject : MonoBehaviour
    {
        public float speed = 20f;
        public float flyTime = 1f;

        private int typeId;
        private float time;
        private Action<Vector3> onHit;
        private Action<FishingProjectileObject, int> putBack;

        public void Init(int typeId, Action<Vector3> onHit, Action<FishingProjectileObject, int> putBack)
        {
            this.typeId = typeId;
            this.onHit = onHit;
            this.putBack = putBack;
        }

        private void OnEnable()
        {
            // Resetting on enable gives a reused projectile its full flyTime again.
            time = 0;
        }

        void Update()
        {
            transform.position += transform.forward * speed * Time.deltaTime;
            time += Time.deltaTime;
            // With speed 20 and flyTime 1, it lands about 20 units ahead.
            if (time >= flyTime)
            {
                Hit();
            }
        }

        void OnTriggerEnter(Collider other)
        {
            Hit();
        }

        void Hit()
        {
            // An inactive projectile reports nothing, so a trigger cannot report a landing a
            // second time after it is put back.
            if (!gameObject.activeSelf)
            {
                return;
            }
            onHit(transform.position);
            putBack(this, typeId);
        }
    }
}

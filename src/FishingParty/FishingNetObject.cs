/*
 * A pooled net that, while its particle system plays, hits each distinct fish it collides with
 * once and remembers it. When the particles stop, it sends the collected fish and its damage to
 * FishManager, then hands itself back through the reset callback. Init must run once before use,
 * and Restart sets the damage, the position and whether collisions count on each reuse.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

namespace FishingParty
{
    public class FishingNetObject : MonoBehaviour
    {
        private int typeId;
        private int damage;
        private Action<FishingNetObject, int> resetAction;
        private ParticleSystem part;
        private List<FishObject> fishes = new List<FishObject>();
        private bool isStopped;
        private bool activeCollider;
        void Start()
        {
            part = GetComponent<ParticleSystem>();
        }

        void Update()
        {
            // The isStopped latch makes EndFishing run once per stop rather than every frame.
            // Reset clears it so the net works again after reuse.
            if (!isStopped && part != null && part.isStopped)
            {
                isStopped = true;
                EndFishing();
            }
        }

        public void Init(int typeId, Action<FishingNetObject, int> resetAction)
        {
            this.typeId = typeId;
            this.resetAction = resetAction;
        }

        public void Restart(int damage, Vector3 pos, bool activeCollider = true)
        {
            this.damage = damage;
            this.activeCollider = activeCollider;
            this.transform.position = pos;
        }

        public void EndFishing()
        {
            if (fishes.Count > 0)
            {
                FishManager.Instance.UpdateFishLife(fishes, damage);
            }
            Reset();
        }

        void OnCollisionEnter(Collision collision)
        {
            if (!activeCollider)
            {
                return;
            }
            LeafCollider collider = collision.gameObject.GetComponent<LeafCollider>();
            if (collider != null)
            {
                // The fish component sits on the LeafCollider's parent. The fishes list keeps one
                // net from hitting the same fish twice.
                FishObject fish = collider.parent.GetComponent<FishObject>();
                if (fish != null && !fishes.Contains(fish))
                {
                    Debug.Log("hit fish" + fish.id + "," + fish.typeId + ",hp:" + fish.life + ", who:" + gameObject.GetInstanceID());
                    fish.GetHit(damage);
                    fishes.Add(fish);
                }
            }
        }

        private void Reset()
        {
            isStopped = false;
            fishes.Clear();
            resetAction(this, typeId);
        }

    }
}

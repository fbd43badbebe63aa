// Stand-in for the Ultimate Text Damage asset (Norritec.UltimateTextDamage): floating damage texts kept in a list while shown (TextDamageType lives in src/).
using System.Collections.Generic;
using UnityEngine;

namespace Norritec.UltimateTextDamage
{
    /// <summary>One floating text: follows its target, rises, and is removed after its life time.</summary>
    public class UITextDamage : MonoBehaviour
    {
        public string text;
        public string keyType;
        public Transform target;
        public Vector3 position;
        public float lifeTime = 1f;
        public float riseSpeed = 1f;
        public float elapsed;
        internal UltimateTextDamageManager manager;

        void Update()
        {
            elapsed += Time.deltaTime;
            Vector3 basePos = target != null ? target.position : position;
            transform.position = basePos + Vector3.up * (riseSpeed * elapsed);
            if (elapsed >= lifeTime)
            {
                if (manager != null) manager.shownTexts.Remove(this);
                Destroy(gameObject);
            }
        }
    }

    /// <summary>Shows damage texts over targets; the texts shown now are in shownTexts.</summary>
    public class UltimateTextDamageManager : MonoBehaviour
    {
        public float lifeTime = 1f;
        public readonly List<UITextDamage> shownTexts = new List<UITextDamage>();

        public UITextDamage Add(string text, Transform target, string keyType = "default") { return Show(text, target, target != null ? target.position : Vector3.zero, keyType); }

        UITextDamage Show(string text, Transform target, Vector3 position, string keyType)
        {
            var go = new GameObject("UITextDamage");
            go.transform.SetParent(transform, false);
            go.transform.position = position;
            var t = go.AddComponent<UITextDamage>();
            t.text = text; t.keyType = keyType; t.target = target; t.position = position; t.lifeTime = lifeTime; t.manager = this;
            shownTexts.Add(t);
            return t;
        }
    }
}

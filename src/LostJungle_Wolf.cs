/*
 * A wolf variant of the ground beast, with 50 health and 7 damage set after the base Awake, whose
 * body material fades out on death.
 */
using UnityEngine;
using System.Collections;

public class LostJungle_Wolf : LostJungle_Monster_Ground
{
    private Material m_material;

    protected override void Awake()
    {
        base.Awake();
        m_maxHP = 50;
        m_currentHP = m_maxHP;
        m_damage = 7;
    }

    protected override void Start()
    {
        base.Start();
        // Renderer.material returns this renderer's own material instance, so the fade affects
        // only this wolf, and the renderer sits on child 5.
        m_material = gameObject.transform.GetChild(5).GetComponent<Renderer>().material;
    }

    protected override void OnDeath()
    {
        base.OnDeath();
        // The fade starts after base.OnDeath has stopped all coroutines, so it keeps running.
        StartCoroutine("FadeOut");
    }

    private IEnumerator FadeOut()
    {
        yield return new WaitForSeconds(0.5f);

        // After half a second, alpha drops by 0.01 per frame, taking about 100 frames to go from
        // opaque to clear.
        for (float alpha = 1f; alpha >= 0; alpha -= 0.01f)
        {
            alpha = Mathf.Clamp(alpha, 0f, 1f);
            m_material.SetFloat("_AlphaScale", alpha);
            yield return new WaitForEndOfFrame();
        }
    }
}

/*
 * Ground monster with 150 HP and 10 damage. On death it runs the base death handling, then fades
 * its body out by lowering the "_AlphaScale" shader value a little each frame.
 */
using UnityEngine;
using System.Collections;

public class LostJungle_Bear : LostJungle_Monster_Ground
{
    private Material m_material;

    protected override void Awake()
    {
        base.Awake();
        m_maxHP = 150;
        m_currentHP = m_maxHP;
        m_damage = 10;
    }

    protected override void Start()
    {
        base.Start();
        // Renderer.material gives this renderer its own material instance, so the fade below
        // changes only this bear.
        m_material = gameObject.transform.GetChild(0).GetChild(1).GetComponent<Renderer>().material;
    }

    protected override void OnDeath()
    {
        base.OnDeath();

        StartCoroutine("FadeOut");
    }

    IEnumerator FadeOut()
    {
        yield return new WaitForSeconds(0.5f);
        // After a 0.5 s pause, alpha drops 0.005 per frame, so the fade from 1 to 0 takes about
        // 200 frames, roughly 3.3 seconds at 60 fps.
        for (float alpha = 1.0f; alpha >= 0; alpha -= 0.005f)
        {
            alpha = Mathf.Clamp(alpha, 0f, 1f);
            m_material.SetFloat("_AlphaScale", alpha);
            yield return new WaitForEndOfFrame();
        }
    }
}

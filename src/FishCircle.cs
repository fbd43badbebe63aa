/*
 * Animates a flat marker for the fish's leap. It is rotated flat and starts transparent at zero
 * scale, then fades in to 0.65 alpha over 1.5 s while growing to 0.8 over 3.8 s. From 3.5 s onward
 * Update fades it back out.
 */
using UnityEngine;

/// <summary>
/// 实现鱼跳起的光影动作
/// 
/// </summary>
public class FishCircle : MonoBehaviour
{

    private Transform m_tran;


    float timer;

    Renderer render;



    void Start()
    {
        m_tran = transform;

        timer = 0;
        m_tran.eulerAngles = new Vector3(90, 0, 0);
        render = m_tran.GetComponent<Renderer>();
        render.material.color = new Color(render.material.color.r, render.material.color.g, render.material.color.b, 0);
        m_tran.localScale = Vector3.zero;


        iTween.FadeTo(gameObject, 0.65f, 1.5f);

        iTween.ScaleTo(gameObject, new Vector3(0.8f, 0.8f, 0.8f), 3.8f);

    }

    void Update()
    {
        timer += Time.deltaTime;
        if (timer >= 3.5f)
        {

            iTween.FadeTo(gameObject, 0, 1);

        }
    }

}

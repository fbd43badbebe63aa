/*
 * Shows floating tip text over the player. A coroutine started in Start scans the registered tips
 * every frame, and for each tip whose Check passes it waits for ThinkAloud to finish before
 * checking the next, so tips appear one at a time. ThinkAloud fades the text in, holds it, then
 * fades it out. Register and Unregister add tips to or remove them from the shared list.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LostJungle_PlayerObserve : MonoBehaviour
{
    List<LostJungle_Tip> m_tips;

    void Awake()
    {
        m_tips = new List<LostJungle_Tip>();
    }

    // Use this for initialization
    void Start()
    {
        StartCoroutine(ObserveAndThink());
    }

    IEnumerator ObserveAndThink()
    {
        while (true)
        {
            for (int i = 0; i < m_tips.Count; ++i)
            {
                if (m_tips[i].Check())
                {
                    // Yielding on the started coroutine pauses this scan until the tip has fully
                    // faded out.
                    yield return StartCoroutine(ThinkAloud(m_tips[i].m_text, m_tips[i].m_time));
                }
            }

            yield return null;
        }
    }

    public IEnumerator ThinkAloud(string _text, float _time)
    {
        // The text object is found by name as a direct child each time a tip is shown.
        GameObject text = transform.Find("floatingText").gameObject;
        text.SetActive(true);
        text.GetComponent<TextMesh>().text = _text;
        MeshRenderer meshRenderer = text.GetComponent<MeshRenderer>();

        // The fade-in rises 0.05 per frame, taking about 20 frames. The text then holds for _time
        // seconds, and the fade-out falls 0.02 per frame, taking about 50 frames. The object stays
        // active at near-zero alpha afterwards.
        for (float alpha = 0; alpha < 1; alpha += 0.05f)
        {
            meshRenderer.material.color = new Color(1, 1, 1, alpha);
            yield return new WaitForEndOfFrame();
        }

        yield return new WaitForSeconds(_time);

        for (float alpha = 1; alpha > 0; alpha -= 0.02f)
        {
            meshRenderer.material.color = new Color(1, 1, 1, alpha);
            yield return new WaitForEndOfFrame();
        }
    }

    public void Register(List<LostJungle_Tip> _newTips)
    {
        for (int i = 0; i < _newTips.Count; ++i)
        {
            m_tips.Add(_newTips[i]);
        }
    }

    public void Register(LostJungle_Tip _newTip)
    {
        m_tips.Add(_newTip);
    }

    public void Unregister(List<LostJungle_Tip> _oldTips)
    {
        for (int i = 0; i < _oldTips.Count; ++i)
        {
            // Remove deletes only the first match, so a tip registered twice stays in the list
            // after one unregister.
            if (m_tips.Contains(_oldTips[i]))
            {
                m_tips.Remove(_oldTips[i]);
            }            
        }
    }

    public void Unregister(LostJungle_Tip _oldTip)
    {
        if (m_tips.Contains(_oldTip))
        {
            m_tips.Remove(_oldTip);
        }        
    }
}

/*
 * A tip that fires under conditions: Check passes only while uses remain, the delegate is null or
 * returns true, and a random roll falls under the probability. Each pass uses one of the allowed
 * uses, so with the default count of 1 the tip shows at most once. A probability of 0 never
 * passes.
 */
using UnityEngine;

public class LostJungle_Tip
{
    public delegate bool CheckEvent();

    public CheckEvent m_ev;
    public string m_text;
    public float m_time;
    int m_excuteCount;
    float m_probability;

    public LostJungle_Tip(string _text = "默认提示", CheckEvent _ev = null, float _time = 0.1f, int _count = 1, float _probability = 1f)
    {
        m_text = _text;
        m_ev = _ev;
        m_time = _time;
        m_excuteCount = _count;
        m_probability = _probability;
    }

    public bool Check()
    {
        // Because of short-circuit evaluation, the delegate is not called once the count is spent,
        // and the roll happens only after the condition holds.
        if (m_excuteCount > 0 && (m_ev == null || m_ev()) && Random.Range(0f, 1f) < m_probability)
        {
            --m_excuteCount;
            return true;
        }

        return false;
    }
}

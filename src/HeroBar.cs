/*
 * Draws the player's health as a fill ratio and a "current/max" label, and saves current health as
 * an int for the next run.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeroBar : MonoBehaviour
{
    public static  HeroBar _instance;

    private playerStates m_playerstates;
    public Image m_hpbarshow;
    public Text m_text;
    private void Awake()
    {
        _instance = this;
        m_playerstates = GameObject.FindGameObjectWithTag("Player").GetComponent<playerStates>();
    }
    public void UpdateHpBar()
    {
        // Clamps current health to the maximum, writing back to the player's state, so the fill
        // never passes 1.
        if (m_playerstates.remhp>m_playerstates.maxhp)
        {
            m_playerstates.remhp = m_playerstates.maxhp;
        }
        // This works out to remhp / maxhp: 150 of 200 gives 0.75.
        m_hpbarshow.fillAmount = m_playerstates.remhp / (m_playerstates.maxhp/ 100f)*0.01f;
        m_text.text = m_playerstates.remhp + "/" + m_playerstates.maxhp;

        PlayerPrefs.SetInt("Dragon_CastleHp", (int)m_playerstates.remhp);
    }
}

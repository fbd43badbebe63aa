/*
 * Holds the player's HP and bonus damage; HP starts from the saved Dragon_CastleHp value, and
 * HeroBar is refreshed after each change.
 */
using UnityEngine;

public class playerStates : MonoBehaviour {

    public float maxhp;
    public float remhp;
    /// <summary>
    /// 额外的攻击伤害
    /// </summary>
    public float extraattack;
    // Use this for initialization
    void Start () {
        // PlayerPrefs.GetInt returns 0 when the key is missing.
        remhp = PlayerPrefs.GetInt("Dragon_CastleHp");
        HeroBar._instance.UpdateHpBar();
    }

    public void AddHP(int _hp) {
        // Each call adds at most maxhp; for example, with maxhp 100, AddHP(150) adds 100.
        remhp += _hp > maxhp ? maxhp : _hp;
        HeroBar._instance.UpdateHpBar();

    }
}

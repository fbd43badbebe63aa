/*
 * Wraps the hippo's legacy Animation component with one Play method per clip name and no sounds.
 * threat and attack name the same clip, so GetThreat reports the progress of whatever PlayThreat
 * started, which HippopotamusAI polls before charging. GetInjured does the same for the hit clip.
 */
using UnityEngine;

public class HippopotamusAnim : MonoBehaviour
{
    private Animation anim;

    string diving = "run";
    string swim = "swim";
    string idle = "idle1";
    string death = "death";
    string injured = "getHit";
    string attack = "bite";
    string threat = "bite";

    void Awake()
    {
        anim = GetComponent<Animation>();
        PlayIdle();
    }

    //行走动画
    public void PlaySwim()
    {
        anim.Play(swim);
    }

    public void PlayDiving()
    {
        anim.Play(diving);
    }

    //空闲动画
    public void PlayIdle()
    {
        anim.Play(idle);
    }

    //死亡动画
    public void PlayDeath()
    {
        anim.Play(death);
    }

    //受伤动画
    public void PlayInjured()
    {
        anim.Play(injured);
    }

    public float GetInjured()
    {
        return anim[injured].normalizedTime;
    }

    public void PlayAttack()
    {
        anim.Play(attack);
    }

    public void PlayThreat()
    {
        anim.Play(threat);
    }

    public float GetThreat()
    {
        return anim[threat].normalizedTime;
    }
}

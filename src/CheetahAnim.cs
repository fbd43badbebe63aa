/*
 * Wraps the legacy Animation component with the cheetah's clip names. Injury and death also play a
 * lion hit sound, and the threat clip plays a lion roar, through Animal_AudioManager2. CheetahAI
 * polls GetInjured and GetThreat to time its reactions.
 */
using UnityEngine;

public class CheetahAnim : MonoBehaviour
{
    Animation anim;

    //跑动画
    string run = "Slow Run";
    //走动画
    string walk = "Walk 01";
    //站住
    string idle = "Idle";
    //死亡动画
    string death = "Death";
    //受伤动画
    string injured = "Hit Bac";
    //攻击
    string attack = "Attack";
    //吼叫
    string threat = "Fight Idle";

    void Awake()
    {
        anim = GetComponent<Animation>();
        // Every cheetah starts idle.
        PlayIdle();
    }

    public void PlayWalk()
    {
        anim.Play(walk);
    }

    public void PlayRun()
    {
        anim.Play(run);
    }

    public void PlayIdle()
    {
        anim.Play(idle);
    }

    public void PlayDeath()
    {
        Animal_AudioManager2.instance.PlayAuio("Lion get hit");
        anim.Play(death);
    }

    public void PlayInjured()
    {
        Animal_AudioManager2.instance.PlayAuio("Lion get hit");
        anim.Play(injured);
    }

    /// <summary>
    /// Normalized time of the hit clip: 0 at the start and 1 after one full play. CheetahAI acts at
    /// 0.9.
    /// </summary>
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
        Animal_AudioManager2.instance.PlayAuio("Lion roar");
        anim.Play(threat);
    }

    /// <summary>
    /// Same measure for the threat clip, which gates when the charge starts running.
    /// </summary>
    public float GetThreat()
    {
        return anim[threat].normalizedTime;
    }

}

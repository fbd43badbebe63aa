/*
 * Wraps the legacy Animation component for the bear. Each Play method starts one named clip, and
 * some also play a sound through Animal_AudioManager2. The two getters let BearAI poll how far the
 * hit and threat clips have progressed.
 */
using UnityEngine;

public class BearAnim : MonoBehaviour
{
    Animation anim;

    //跑动画
    string run = "run";
    //走动画
    string walk = "walk";
    //站住
    string idle = "idle4Legs";
    //死亡动画
    string death = "4LegsDeath";
    //受伤动画
    string injured = "4LegsGetHit";
    //攻击
    string attack = "punchFrontal";
    //吼叫
    string threat = "2LegsBiteAttack";

    void Awake()
    {
        anim = GetComponent<Animation>();
        // Every bear starts in its idle clip.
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
        Animal_AudioManager2.instance.PlayAuio("Bear get hit");
        anim.Play(death);
    }

    public void PlayInjured()
    {
        Animal_AudioManager2.instance.PlayAuio("Bear get hit");
        anim.Play(injured);
    }

    /// <summary>
    /// Normalized time is 0 at the start of the clip and 1 after one full play; BearAI waits for 1.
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
        Animal_AudioManager2.instance.PlayAuio("Bear roar");
        anim.Play(threat);
    }

    public float GetThreat()
    {
        return anim[threat].normalizedTime;
    }
}

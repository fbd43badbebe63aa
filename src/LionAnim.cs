/*
 * Wraps the lion's legacy Animation component with one Play method per clip name. The death and
 * hit clips also play the lion hit sound, and the threat clip plays the roar sound. GetInjured and
 * GetThreat return the normalizedTime of the hit and roar clips, which LionAI polls to time its
 * counterattack and its run.
 */
using UnityEngine;

public class LionAnim : MonoBehaviour
{
    private Animation anim;

    string run = "run";
    string walk = "walk";
    string idle = "idle";
    string death = "death";
    string injured = "getHit";
    string attack = "clawsAttackCombo";
    string threat = "roar";

    void Awake()
    {
        anim = GetComponent<Animation>();
        PlayIdle();
    }
    //行走动画
    public void PlayWalk()
    {
        anim.Play(walk);
    }
    public void PlayRun()
    {
        anim.Play(run);
    }

    //空闲动画
    public void PlayIdle()
    {
        anim.Play(idle);
    }

    //死亡动画
    public void PlayDeath()
    {
        Animal_AudioManager2.instance.PlayAuio("Lion get hit");
        anim.Play(death);
    }

    //受伤动画
    public void PlayInjured()
    {
        Animal_AudioManager2.instance.PlayAuio("Lion get hit");
        anim.Play(injured);
    }

    public float GetInjured()
    {
        return anim[injured].normalizedTime;
    }

    //攻击动画
    public void PlayAttack()
    {
        anim.Play(attack);
    }

    public void PlayThreat()
    {
        Animal_AudioManager2.instance.PlayAuio("Lion roar");

        anim.Play(threat);
    }

    public float GetThreat()
    {
        return anim[threat].normalizedTime;
    }
}

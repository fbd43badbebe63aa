/*
 * Plays the chick's named clips on the legacy Animation component and adds the chick hit sound for
 * injury and death. It also reports the hit clip's normalized time so ChickAI knows when the hit
 * reaction has played.
 */
using UnityEngine;

public class ChickAnim : MonoBehaviour
{
    Animation anim;

    //跑动画
    string run = "runAngry";
    //走动画
    string walk = "walk";
    //站住
    string idle = "idleEat";
    //死亡动画
    string death = "death";
    //受伤动画
    string injured = "getHit";

    void Awake()
    {
        anim = GetComponent<Animation>();
        // Every chick starts in its idle clip.
        PlayIdle();
    }

    public void PlayRun()
    {
        anim.Play(run);
    }

    public void PlayWalk()
    {
        anim.Play(walk);
    }

    public void PlayIdle()
    {
        anim.Play(idle);
    }

    public void PlayDeath()
    {
        Animal_AudioManager2.instance.PlayAuio("Chick get hit");
        anim.Play(death);
    }

    public void PlayInjured()
    {
        Animal_AudioManager2.instance.PlayAuio("Chick get hit");
        anim.Play(injured);
    }

    public float GetInjured()
    {
        // 0 at clip start and 1 after one full play; ChickAI acts at 0.9.
        return anim[injured].normalizedTime;
    }
}

/*
 * Wraps the goat's legacy Animation component: each Play method starts one named clip, the death
 * and hit methods also play the goat hit sound, and PlayAudio plays that sound on its own.
 * GetInjured returns the hit clip's normalizedTime so GoatAI can wait until the hit reaction is
 * nearly over.
 */
using UnityEngine;

public class GoatAnim : MonoBehaviour
{
    private Animation anim;

    string run = "run";
    string idle = "idleEat";
    string death = "death";
    string injured = "getHit";
    string walk = "walk";

    void Awake()
    {
        anim = GetComponent<Animation>();
        PlayIdle();
    }

    //行走动画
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
        Animal_AudioManager2.instance.PlayAuio("Goat get hit");
        anim.Play(death);
    }

    //受伤动画
    public void PlayInjured()
    {
        Animal_AudioManager2.instance.PlayAuio("Goat get hit");
        anim.Play(injured);
    }

    public float GetInjured()
    {
        return anim[injured].normalizedTime;
    }

    public void PlayWalk()
    {
        anim.Play(walk);
    }

    public void PlayAudio()
    {
        Animal_AudioManager2.instance.PlayAuio("Goat get hit");
    }
}

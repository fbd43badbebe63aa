/*
 * Plays the cow's run, idle, death and hit clips on the legacy Animation component, with the cow
 * hit sound for death and injury. It exposes the hit clip's normalized time for CowAI's 0.9 check.
 */
using UnityEngine;

public class CowAnim : MonoBehaviour
{
    Animation anim;

    //跑动画
    string run = "run";
    //站住
    string idle = "idle2";
    //死亡动画
    string death = "death";
    //受伤动画
    string injured = "getHit";

    void Awake()
    {
        anim = GetComponent<Animation>();
        // Every cow starts in its idle clip.
        PlayIdle();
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
        Animal_AudioManager2.instance.PlayAuio("Cow get hit");
        anim.Play(death);
    }

    public void PlayInjured()
    {
        Animal_AudioManager2.instance.PlayAuio("Cow get hit");
        anim.Play(injured);
    }

    public float GetInjured()
    {
        return anim[injured].normalizedTime;
    }
}

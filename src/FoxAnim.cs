/*
 * Wraps the fox's legacy Animation component, mapping each state to a clip name and playing the
 * fox hit sound with the death and hit clips. GetInjured returns the hit clip's normalizedTime,
 * which FoxAI polls to know when the hit reaction is nearly over.
 */
using UnityEngine;

public class FoxAnim : MonoBehaviour
{
    private Animation anim;

    string run = "run";
    string idle = "idle2";
    string death = "death";
    string injured = "getHit";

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
        Animal_AudioManager2.instance.PlayAuio("Fox get hit");
        anim.Play(death);
    }

    //受伤动画
    public void PlayInjured()
    {
        Animal_AudioManager2.instance.PlayAuio("Fox get hit");
        anim.Play(injured);
    }

    public float GetInjured()
    {
        return anim[injured].normalizedTime;
    }

}

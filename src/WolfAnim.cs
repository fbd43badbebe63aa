/*
 * Wraps the wolf's legacy Animation component with clip names for walk, run, idle, death, hit,
 * bite and howl. Awake starts idle. The death and hit calls play the hit sound, and the howl plays
 * a roar.
 */
using UnityEngine;

public class WolfAnim : MonoBehaviour
{
    private Animation anim;
    private string run = "run";
    private string walk = "walk";
    private string idle = "idleLookAround";
    private string death = "death";
    private string injured = "getHit";
    private string attack = "standBite";
    private string threat = "howl";

    void Awake()
    {
        anim = GetComponent<Animation>();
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
        Animal_AudioManager2.instance.PlayAuio("Wolf get hit");
        anim.Play(death);
    }
    public void PlayInjured()
    {
        Animal_AudioManager2.instance.PlayAuio("Wolf get hit");
        anim.Play(injured);
    }
    /// <summary>
    /// Returns the hit clip's normalizedTime; WolfAI waits for it to reach 1 before the wolf
    /// reacts.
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
        Animal_AudioManager2.instance.PlayAuio("Wolf roar");
        anim.Play(threat);
    }
    /// <summary>
    /// Returns the howl's progress; WolfAI starts the run once it reaches 1.
    /// </summary>
    public float GetThreat()
    {
        return anim[threat].normalizedTime;
    }
}

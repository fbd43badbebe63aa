/*
 * Wraps the stag's legacy Animation component, mapping run, idle, death and hit calls to its clip
 * names. Awake starts idle, and the death and hit calls also play the hit sound.
 */
using UnityEngine;

public class StagAnim : MonoBehaviour
{
    private Animation anim;
    private string run = "run";
    private string idle = "idle1";
    private string death = "death";
    private string injured = "getHit";

    void Awake()
    {
        anim = GetComponent<Animation>();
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
        Animal_AudioManager2.instance.PlayAuio("Stag get hit");
        anim.Play(death);
    }
    public void PlayInjured()
    {
       Animal_AudioManager2.instance.PlayAuio("Stag get hit");
       anim.Play(injured);
    }
    /// <summary>
    /// Returns the hit clip's normalizedTime, which reaches 1 when one pass of the clip has
    /// finished.
    /// </summary>
    public float GetInjured()
    {
       return anim[injured].normalizedTime;
    }
}

/*
 * Wraps the zebra's legacy Animation component with clip names for gallop, grazing idle, death,
 * hit and a look-around alarm. Awake starts idle, and the death and hit calls also play the hit
 * sound. GetInjured and GetSigh report clip progress for ZebraAI.
 */
using UnityEngine;

public class ZebraAnim : MonoBehaviour
{
    private Animation anim;
    private string run = "galop";
    private string idle = "idleEat";
    private string death = "death";
    private string injured = "getHit";
    private string sigh = "idleLookAround";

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
         Animal_AudioManager2.instance.PlayAuio("Zebra get hit");
        anim.Play(death);
    }
    public void PlayInjured()
    {
        Animal_AudioManager2.instance.PlayAuio("Zebra get hit");
        anim.Play(injured);
    }
    public float GetInjured()
    {
        return anim[injured].normalizedTime;
    }

    public void PlaySigh()
    {
        anim.Play(sigh);
    }
    /// <summary>
    /// Reaches 1 when the look-around clip has played once; ZebraAI reacts at 0.9.
    /// </summary>
    public float GetSigh()
    {
        return anim[sigh].normalizedTime;
    }

}

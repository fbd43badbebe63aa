/*
 * Wraps the legacy Animation component with the clip names the crocodile AI uses. Walk, run and
 * idle all play the same swim clip. The two Get methods return a clip's normalizedTime, where 1
 * means one full pass, so the AI can tell when a hit or threat has played through.
 */
using UnityEngine;

public class CrocodileAnim : MonoBehaviour
{

    private Animation anim;

    string walk = "swim";
    string death = "death";
    string injured = "getHit";
    string attack = "biteHigh";
    string threat = "biteLow";

    void Awake()
    {
        anim = GetComponent<Animation>();
        PlayIdle();
    }

    public void PlayWalk() { anim.Play(walk); }
    public void PlayRun() { anim.Play(walk); }
    public void PlayIdle() { anim.Play(walk); }

    public void PlayDeath() { anim.Play(death); }

    public void PlayInjured() { anim.Play(injured); }
    public float GetInjured() { return anim[injured].normalizedTime; }

    public void PlayAttack() { anim.Play(attack); }
    public void PlayThreat() { anim.Play(threat); }
    public float GetThreat() { return anim[threat].normalizedTime; }
}

/*
 * Maps the dromedary AI's states onto clips of the legacy Animation component. GetInjured returns
 * the hit clip's normalizedTime, which the AI compares with 0.9 to tell when the hit has nearly
 * played out.
 */
using UnityEngine;

public class DromaderAnim : MonoBehaviour
{

    private Animation anim;

    string run = "Run";
    string idle = "Eating";
    string death = "Death";
    string injured = "Hit Back";
    string walk = "Walk";

    void Awake()
    {
        anim = GetComponent<Animation>();
        PlayIdle();
    }

    public void PlayRun() { anim.Play(run); }
    public void PlayIdle() { anim.Play(idle); }
    public void PlayWalk() { anim.Play(walk); }

    public void PlayDeath() { anim.Play(death); }

    public void PlayInjured() { anim.Play(injured); }
    public float GetInjured() { return anim[injured].normalizedTime; }



}

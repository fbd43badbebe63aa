/*
 * Plays the elephant's clips on the legacy Animation component; running uses the walk clip.
 * GetInjured returns the hit clip's normalizedTime for the AI's 0.9 threshold.
 */
using UnityEngine;

public class ElephantAnim : MonoBehaviour
{

    private Animation anim;

    string run = "walk";
    string idle = "idleLookAround";
    string death = "death";
    string injured = "getHit";

    void Awake()
    {
        anim = GetComponent<Animation>();
        PlayIdle();
    }

    public void PlayRun() { anim.Play(run); }
    public void PlayIdle() { anim.Play(idle); }

    public void PlayDeath() { anim.Play(death); }

    public void PlayInjured() { anim.Play(injured); }
    public float GetInjured() { return anim[injured].normalizedTime; }



}

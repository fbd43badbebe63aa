/*
 * Drives the eagle's Animator: flight is played by state name, while death and attack are set as
 * bool parameters.
 */
using UnityEngine;

public class EagleAnim : MonoBehaviour
{

    private Animator anim;

    void Awake()
    {
        anim = transform.GetComponent<Animator>();
        anim.Play("fly");
    }



    public void PlayFly() { anim.Play("fly"); }

    public void PlayDeath() { anim.SetBool("death", true); }

    public void PlayAttack() { anim.SetBool("attack", true); }
    public void CloseAttack() { anim.SetBool("attack", false); }

}

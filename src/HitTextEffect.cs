/*
 * Shows "-100" floating text on this object through the assigned manager when it is clicked or
 * Space is pressed.
 */
using Norritec.UltimateTextDamage;
using UnityEngine;

public class HitTextEffect : MonoBehaviour
{
    public UltimateTextDamageManager textManager;
    public Transform overrideTransform;
    void Start()
    {

    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            OnMouseUpAsButton();
        }
    }

    void OnMouseUpAsButton()
    {
        textManager.Add("-100", transform, "default");
    }
}

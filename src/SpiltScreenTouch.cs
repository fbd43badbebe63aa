/*
 * Watches the screen's touches for SpiltScreenGamePanel: a finger going down calls the down action,
 * a finger lifted calls the up action.
 */
using System;
using UnityEngine;

public class SpiltScreenTouch : MonoBehaviour
{
    Action upAction;
    Action downAction;

    public void Init(Action up, Action down)
    {
        upAction = up;
        downAction = down;
    }

    void Update()
    {
        foreach (var touch in Input.touches)
        {
            if (touch.phase == TouchPhase.Began && downAction != null)
            {
                downAction();
            }
            else if ((touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) && upAction != null)
            {
                upAction();
            }
        }
    }
}

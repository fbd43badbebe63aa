/*
 * A hover hint button. Entering shows its hint in the shared bubble box, and leaving or clicking
 * hides it; a click also plays the click sound at the camera.
 */
using UnityEngine;

public class BtnMes : ItemBase {

    public string hint;

    public override void MouseEnter(GameObject _go)
    {
        base.MouseEnter(_go);
        Singleton<Bubblebox>._instance.SetBubblebox(hint);
    }
    public override void MouseExit(GameObject _go)
    {
        base.MouseExit(_go);
        Singleton<Bubblebox>._instance.HeadBubblebox();
    }

    public override void MouseDown()
    {
        MussicCol._instance.PlayBtnClick(Camera.main.transform.position);
        Singleton<Bubblebox>._instance.HeadBubblebox();
    }

}

/*
 * A tooltip that shows a text for up to three seconds and follows the mouse until it times out or
 * HeadBubblebox hides it.
 */
using UnityEngine;
using UnityEngine.UI;

public class Bubblebox : Singleton<Bubblebox> {

    public Text showtext;
    bool isshow = false;
    float showtime = 0;


    //设置按钮框 用来弹出文字
    public void SetBubblebox(string _str)
    {

        showtext.text = _str;
        isshow = true;
        showtime = 3;
        showtext.gameObject.SetActive(true);
    }

    //关闭说明文字
    public void HeadBubblebox()
    {
        isshow = false;
        showtime = 0;
        showtext.gameObject.SetActive(false);
    }


    private void Update()
    {
        if(isshow)
        {
            // Mouse pixel coordinates are used as the position directly, which lines up on a
            // screen-space overlay canvas.
            transform.position =Input.mousePosition;
            showtime -= Time.deltaTime;
            if(showtime<=0)
            {
                showtime = 0;
                isshow = false;
                showtext.gameObject.SetActive(false);
            }
        }
    }
}

/*
 * Flashes an image when hit: GetHit sets alpha to 1, and Update fades it out.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 游戏页面 受击显示
/// </summary>
public class Dragon_MainGetHit : MonoBehaviour
{
    Image this_image;
    float imageColorAlhpa;

    void Start()
    {
        this_image = transform.GetComponent<Image>();
        this_image.color = new Color(255, 255, 255, imageColorAlhpa);
    }

    void Update()
    {
        if (imageColorAlhpa > 0)
        {
            // Alpha drops by 0.05 per frame rather than per second, so the flash lasts about 20
            // frames at any frame rate.
            imageColorAlhpa -= 0.05f;
            this_image.color = new Color(255, 255, 255, imageColorAlhpa);
        }
    }

    /// <summary>
    /// 受击函数
    /// </summary>
    public void GetHit()
    {
        imageColorAlhpa = 1f;
        this_image.color = new Color(255, 255, 255, imageColorAlhpa);
    }

}

/*
 * Places a wound graphic at a random spot and angle on the UI. For objects named with Claws or
 * Tooth, it reveals the Blood child half a second later. Tooth objects also slide their UpT and
 * DownT parts to the Up and Down marker positions over 0.6 s. The object is destroyed after 2.5 s,
 * after the reveal and slide have finished.
 */
using UnityEngine;
using UnityEngine.UI;

public class GetHitAnimation : MonoBehaviour
{
    private GameObject blood_obj; // 血迹

    private void Start()
    {
        blood_obj = transform.Find("Blood").gameObject; // 首先找到这个Blood
        blood_obj.SetActive(false); // 不显示他
        
        // Local offsets from the parent centre: X in [-630, 629] and Y in [-300, 299], since the
        // int Random.Range excludes its upper bound.
        int tempX = Random.Range(-630, 630); // 找到刮痕能存在的位置
        int tempY = Random.Range(-300, 300);
        transform.GetComponent<RectTransform>().localPosition = new Vector3(tempX, tempY, 0); // 设置他的位置
        transform.eulerAngles = new Vector3(0, 0, Random.Range(0, 360)); // 设置他的转向

        // 如果是被攻击带来的刮痕就显示blood,对于牙齿被咬,上下移动
        if (transform.name.Contains("Claws"))
        {
            Invoke("BloodSetTure", 0.5f);
        }
        else if (transform.name.Contains("Tooth"))
        {
            RectTransform U = transform.Find("UpT").GetComponent<RectTransform>();
            RectTransform D = transform.Find("DownT").GetComponent<RectTransform>();
            Vector3 posUp = transform.Find("Up").GetComponent<RectTransform>().position;
            Vector3 posDown = transform.Find("Down").GetComponent<RectTransform>().position;

            iTween.MoveTo(U.gameObject, iTween.Hash("position", posUp, "easetype", "linear", "time", 0.6f));
            iTween.MoveTo(D.gameObject, iTween.Hash("position", posDown, "easetype", "linear", "time", 0.6f));
            Invoke("BloodSetTure", 0.5f);
        }


        Destroy(gameObject, 2.5f); // 2.5秒后销毁他
    }

    private void BloodSetTure()
    {
        blood_obj.SetActive(true);
    }
}

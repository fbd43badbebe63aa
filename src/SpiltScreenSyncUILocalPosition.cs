/*
 * On every OnGUI call, mirrors local position, size and active state from each RectTransform in
 * uis onto the one at the same index in uisToSync.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpiltScreenSyncUILocalPosition : MonoBehaviour
{
    [SerializeField]
    RectTransform[] uis;
    [SerializeField]
    RectTransform[] uisToSync;

    void OnGUI()
    {
        for (int i = 0; i < uisToSync.Length; i++)
        {
            uisToSync[i].localPosition = uis[i].localPosition;
            uisToSync[i].sizeDelta = uis[i].sizeDelta;
            // activeSelf is copied, so a source hidden only by an inactive parent leaves its copy
            // shown.
            uisToSync[i].gameObject.SetActive(uis[i].gameObject.activeSelf);
        }
    }
}

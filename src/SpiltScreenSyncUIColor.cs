/*
 * On every OnGUI call, copies each source Image colour and RectTransform size onto the element at
 * the same index in the paired array.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpiltScreenSyncUIColor : MonoBehaviour
{
    [SerializeField]
    Image[] uis;
    [SerializeField]
    Image[] uisToSync;

    [SerializeField]
    RectTransform[] uis_transform;
    [SerializeField]
    RectTransform[] uisToSync_transform;

    void Start()
    {

    }

    void OnGUI()
    {
        for (int i = 0; i < uisToSync.Length; i++)
        {
            uisToSync[i].color = uis[i].color;
        }

        // This loop is bounded by uis_transform, so uisToSync_transform must be at least as long;
        // the colour loop needs uis at least as long as uisToSync.
        for (int i = 0; i < uis_transform.Length; i++)
        {
            uisToSync_transform[i].sizeDelta = uis_transform[i].sizeDelta;
        }
    }
}

/*
 * Shows a hint image for a fixed time while a camera follows a target transform. The camera copies
 * the target's rotation once at the start, and copies its position every frame until the hint
 * closes.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UiHintShow : Singleton<UiHintShow>{
    public Transform hintShowCamera;
    bool isExecute = false;
    Transform m_postrans;
    public Transform showHintImg;

    public void HintShowCamera(Transform _postrans) {
        if (!isExecute) {
            showHintImg.parent.gameObject.SetActive(true);
            m_postrans = _postrans;
            hintShowCamera.eulerAngles = m_postrans.eulerAngles;
            isExecute = true;
            showHintImg.DOScale(1, 0.5f).OnComplete(delegate {
                // The close comes 2 seconds after the 0.5-second scale-in, so the hint lasts about
                // 2.5 seconds; calls during that time are ignored.
                Invoke("CloseHintShow", 2f);
            });
        }
    }

    void Update() {
        if (isExecute && m_postrans != null) {
            hintShowCamera.position = m_postrans.position;
        }
    }

    void CloseHintShow() {
        showHintImg.parent.gameObject.SetActive(false);
        showHintImg.DOScale(0, .4f);
        isExecute = false;
    }

}

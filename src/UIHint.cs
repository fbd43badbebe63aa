/*
 * Shows a text hint on a board that scales in and out. Opening while a hint is already shown first
 * shrinks the board, then reopens it with the new text.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UIHint : Singleton<UIHint>{

    /// <summary>
    /// 提示黑板UI
    /// </summary>
    public Transform Loncscance;
    public Text mtext;
    bool isShow;

    /// <summary>
    /// 打开提示场景
    /// </summary>
    public void OpenScenen(string _hint) {
        if (!isShow) {
            isShow = true;
            mtext.text = _hint;
            Loncscance.gameObject.SetActive(true);
            Loncscance.DOScale(1f, .5f);
        }else {
            // The reopen waits for the shrink tween, then calls OpenScenen again with isShow
            // already reset.
            Continue(delegate {
                OpenScenen(_hint);
            });
        }
    }

    /// <summary>
    /// 关闭场景
    /// </summary>
    void Continue(NeskKongLong.CallBack _callback = null) {
        Loncscance.DOScale(0f, .5f).OnComplete(delegate {
            Loncscance.gameObject.SetActive(false);
            if (_callback != null) {
                // isShow is reset only when a callback is given, so after OnBtnContinue the next
                // OpenScenen takes the shrink-then-reopen branch.
                isShow = false;
                _callback();
            }
        });
    }
    /// <summary>
    /// 关闭的按钮
    /// </summary>
    public void OnBtnContinue() {
        Continue();
    }
}

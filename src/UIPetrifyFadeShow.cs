/*
 * Plays a petrify overlay: a scratch image fades from opaque to clear over four seconds, the main
 * image fades toward 0.7 alpha, and CloseFade hides both.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// UI石化效果
/// </summary>
public class UIPetrifyFadeShow : Singleton<UIPetrifyFadeShow> {

    public Image mimage;
    public Image mScratch;

    public void OpenFadeLoop(TweenCallback _callback, float _num) {
        mimage.gameObject.SetActive(true);
        mScratch.gameObject.SetActive(true);
        mScratch.color = new Color(1, 1, 1, 1);
        // DOKill stops an earlier fade, so a repeated call restarts from full opacity.
        mScratch.DOKill();
        mScratch.DOFade(0, 4f);
        // Five 0.2-second loops take about one second before the callback runs.
        mimage.DOFade(0.7f, .2f).SetLoops(5).OnComplete(delegate {
            if(_callback != null) {
                _callback();
            }
        });
    }

    public void CloseFade() {
        mimage.gameObject.SetActive(false);
        mScratch.gameObject.SetActive(false);
    }
}

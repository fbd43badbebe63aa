/*
 * The star hit animation. StarShow fades the large star in while shrinking it to 38x38 over the
 * given seconds, then hides it and fades the small star in as red. StarHead stops all of it and
 * restores size, colour and transparency.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class DoStar : MonoBehaviour {
	
	public static DoStar _instance;

    public Image mmaxStar;
    public Image minStar;

    float duration;
    private void Awake()
    {
        _instance = this;
    }

    public void StarShow(float _duration)
    {
        duration = _duration;
        mmaxStar.DOFade(1, duration);
        mmaxStar.GetComponent<RectTransform>().DOSizeDelta(new Vector2(38, 38), duration).OnComplete(MinStarShow);
    }
    private void MinStarShow()
    {
        mmaxStar.DOFade(0, 0);
        minStar.DOColor(Color.red, duration);
        minStar.DOFade(1, duration);
    }

    public void StarHead()
    {
        mmaxStar.GetComponent<RectTransform>().sizeDelta = new Vector2(274, 274);
        minStar.DOKill();
        mmaxStar.DOKill();

        // The size tween targets the RectTransform, so it is killed separately from the image
        // tweens.
        mmaxStar.GetComponent<RectTransform>().DOKill();
        minStar.DOColor(Color.white, 0);
        mmaxStar.DOFade(0, 0);
        minStar.DOFade(0, 0);
    }

}

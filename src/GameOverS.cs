/*
 * Turns on a game-over background image and uses DOTween to fade its alpha to full over six
 * seconds.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class GameOverS : MonoBehaviour
{
    public static GameOverS _instance;
    public Image bgShow;

    private void Awake()
    {
        _instance = this;
    }

    public void FGameOverS()
    {
        bgShow.gameObject.SetActive(true);
        bgShow.DOFade(1, 6f);
        
    }
}

/*
 * Holds a startText value; Start has an empty body.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class LevlHints : MonoBehaviour
{
    /// <summary>
    /// 首次调用文本
    /// </summary>
    public string startText;
    private void Start()
    {
       
    }
}

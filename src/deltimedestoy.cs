/*
 * Destroys its GameObject deltimeDestory seconds after Start runs.
 */
using UnityEngine;

public class deltimedestoy : MonoBehaviour
{
    /// <summary>
    /// 销毁时间
    /// </summary>
    public float deltimeDestory;
    private void Start()
    {
        Destroy(gameObject,deltimeDestory);
    }
}

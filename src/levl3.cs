/*
 * Spawns angerpafbe once in Awake, then a coroutine creates creatnum copies of mpfb 5 seconds
 * apart. Each copy is placed at a random NesPoint of the sibling NeskKongLong.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class levl3 : MonoBehaviour {

    public GameObject angerpafbe;
    /// <summary>
    /// 小怪预制
    /// </summary>
    public GameObject mpfb;
    /// <summary>
    /// 小怪生成数量，每5秒生成一只
    /// </summary>
    public int creatnum;
    private void Awake()
    {
        Instantiate(angerpafbe);
    }
    // Use this for initialization
    void Start()
    {
        StartCoroutine(CreatTimePfb());
    }

    IEnumerator CreatTimePfb()
    {
        for (int i = 0; i < creatnum; i++)
        {
            GameObject kl= Instantiate(mpfb);
            Transform[] points = GetComponent<NeskKongLong>().NesPoint;

            // The int Range excludes its upper bound, so any index of points can be chosen.
            kl.transform.localPosition = points[Random.Range(0, points.Length)].position;
            // The first spawn is immediate; with creatnum 3, spawns happen at 0, 5 and 10 seconds.
            yield return new WaitForSeconds(5f);
        }

        yield return null;
    }
}

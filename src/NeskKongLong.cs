/*
 * Spawns monsters from a nest at its NesPoint positions. In InitArr mode a coroutine spawns each
 * KlPabfes prefab once. In deltaTime mode a random prefab is spawned on a cooldown. Each spawn
 * gets this nest as myMather and goes into KlbbLists. Remnum counts live spawns and alreadyDragon
 * counts all spawns, and Remover is the death hook that lowers Remnum. Once alreadyDragon reaches
 * nesDragonMax and Remnum is 0, the boss callback fires once; if thelastoneDragon is set, it is
 * spawned and the nest destroys itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class NeskKongLong : MonoBehaviour {
    public IncubatedMode mIncubatedMode;
    public GameObject[] KlPabfes;
    List<GameObject> KlbbLists;
    public int maxNum;
    private int Remnum = 0;
    private float NesTimer;
    public float NesTimeCd;
    public float maxDisposableSpitfire;
    public float nowDisposableSpitfire;
    public float PhCD;
    public float Phtimer;
    public bool isPh = false;
    public Transform[] NesPoint;
    /// <summary>
    /// 鸟巢产卵完毕出来的最后一个精英怪物；
    /// </summary>
    public GameObject thelastoneDragon;
    /// <summary>
    /// 小怪物最大数量；
    /// </summary>
    public int nesDragonMax;
    /// <summary>
    /// 已经产卵数量；
    /// </summary>
    private int alreadyDragon;


    /// <summary>
    /// 进入判断生成
    /// </summary>
    public delegate void CallBack();

    private CallBack startcallback;
    private CallBack deathcallback;
    /// <summary>
    /// 达到孵化时间产生
    /// </summary>
    private CallBack creatcallback;
    /// <summary>
    /// 最后洞口
    /// </summary>
    private CallBack bosscreatcallback;
    /// <summary>
    /// 设置回调；
    /// </summary>
    public void SetCallBackFuns(CallBack _startcallback,CallBack _deathcallback,CallBack _creatcallback,CallBack _bosscreatcallback) {
        // A null argument keeps the callback already stored, so a caller can set only some of
        // them.
        if (_startcallback != null) {
            startcallback = _startcallback;
        }
        if (_deathcallback!=null) {
            deathcallback = _deathcallback;
        }
        if (_creatcallback!=null) {
            creatcallback = _creatcallback;
        }
        if (_bosscreatcallback!=null) {
            bosscreatcallback = _bosscreatcallback;
        }
    }

    private int NesPoint_i;
    // Use this for initialization
    void Start () {
        KlbbLists = new List<GameObject>();
        if (mIncubatedMode==IncubatedMode.InitArr) {
            StartCoroutine(randCreat());
        }
        // startcallback fires only if SetCallBackFuns ran before Start, for example right after
        // the nest was instantiated.
        if (startcallback!=null) {
            startcallback();
        }
    }

    IEnumerator randCreat() {
        foreach (GameObject prefab in KlPabfes) {
            GameObject kl = Instantiate(prefab);
            if (kl.GetComponent<KlFlyCol>()!=null) {
                kl.GetComponent<KlFlyCol>().myMather = this;
            } else if (kl.GetComponent<StatuesMonster>() != null) {
                kl.GetComponent<StatuesMonster>().myMather = this;
            }
            // The spawn has no parent, so its localPosition is its world position. The index is
            // used, then advanced and wrapped: with 3 points and 5 prefabs the points used are 0,
            // 1, 2, 0, 1.
            kl.transform.localPosition = NesPoint[NesPoint_i++].position;
            if (NesPoint_i>=NesPoint.Length) {
                NesPoint_i = 0;
            }
            KlbbLists.Add(kl);
            Remnum++;
            alreadyDragon++;
            // The float Random.Range gives a wait of 2 to 5 seconds before the next prefab.
            yield return new WaitForSeconds(Random.Range(2f,5f));

        }
        yield return null;
    }
    /// <summary>
    /// 谁死亡之后调用
    /// </summary>
    /// <param name="_object"></param>
    public void Remover(GameObject _object) {
        if (deathcallback!=null) {
            deathcallback();
        }
        // Remnum drops on every call, whether or not _object was in the list, so each call counts
        // as one death.
        KlbbLists.Remove(_object);
        Remnum--;
    }
    // Update is called once per frame
    void Update () {
        // Timed spawning pauses while Remnum is at maxNum and stops once nesDragonMax spawns have
        // been made; with NesTimeCd 3, a spawn happens about every 3 seconds while both limits are
        // unmet.
        if (mIncubatedMode == IncubatedMode.deltaTime && Remnum < maxNum && alreadyDragon<nesDragonMax) {
            NesTimer += Time.deltaTime;
            if (NesTimer >= NesTimeCd) {
                // The timer is reset to zero rather than reduced by NesTimeCd, so any overshoot
                // past the cooldown is dropped.
                NesTimer = 0;
                GameObject kl = Instantiate(KlPabfes[Random.Range(0, KlPabfes.Length)]);
                if (kl.GetComponent<KlFlyCol>() != null) {
                    kl.GetComponent<KlFlyCol>().myMather = this;
                } else if (kl.GetComponent<StatuesMonster>() != null) {
                    kl.GetComponent<StatuesMonster>().myMather = this;
                }
                kl.transform.localPosition = NesPoint[Random.Range(0, NesPoint.Length)].position;
                KlbbLists.Add(kl);
                Remnum++;
                alreadyDragon++;
                if (creatcallback != null) {
                    creatcallback();
                }
            }
        }
        // This check also runs in InitArr mode, where only the coroutine raises alreadyDragon.
        if (alreadyDragon>=nesDragonMax && Remnum==0) {
            if (bosscreatcallback!=null) {
                bosscreatcallback();
                // Cleared so the boss callback runs only once, even when the nest is not destroyed
                // below.
                bosscreatcallback = null;
            }
            if (thelastoneDragon!=null) {
                GameObject lastone =  Instantiate(thelastoneDragon);
                lastone.transform.position = NesPoint[Random.Range(0, NesPoint.Length)].position;
                Destroy(gameObject);
            }
        }


        // isPh is set again on every frame while nowDisposableSpitfire stays above 0, so the PhCD
        // reset keeps it false only once that value is 0 or less.
        if (nowDisposableSpitfire>0) {
            isPh = true;
        }
        if (isPh) {
            Phtimer += Time.deltaTime;
            if (Phtimer>=PhCD) {
                Phtimer = 0;
                isPh = false;
            }
        }
    }

   

}

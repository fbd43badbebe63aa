/*
 * Drives a fired arrow. SetData reads its stats from BowDataCol, rolls its damage, detaches it
 * from the bow and starts its sound and start effect. Update then moves and spins it each frame
 * until it is over 600 units from the player. A trigger with an Enemy swaps in the end effect and
 * removes the arrow one second later.
 */
using UnityEngine;

public class BowMov : MonoBehaviour {

    public bool isFly;//是否飞行
    public float flySpeed;// 飞行速度
    private Transform player;
    public float m_hurt;//弓箭最终的伤害
    public Bow_player Bowattribute;
    public GameObject StartEffect;
    public GameObject EndlEffect;
    #region 初始化

    public void SetData(float _flyValue,int _bowid)
    {
        // The draw value is capped at 10 and then scales both damage and speed.
        _flyValue = _flyValue > 10 ? 10 : _flyValue;
        Bowattribute = BowDataCol._instance.GetBowInfo(_bowid);
        // With hurt from 10 to 20 and a draw value of 4, a roll of 15 gives 60 damage.
        m_hurt = UnityEngine.Random.Range(Bowattribute.bow_Hurt,Bowattribute.bow_maxHurt);
        m_hurt *= _flyValue;
        flySpeed = Bowattribute.bow_Speed + Bowattribute.bow_Speed / 100.0f * _flyValue;
        // The speed used is 1 when the draw value exceeds 3 and otherwise the draw value itself,
        // so 2.5 gives 2.5 units per frame.
        flySpeed =_flyValue > 3 ?1: _flyValue;
        player = GameObject.FindGameObjectWithTag("Player").transform;
        isFly = true;
        // Detaching makes the arrow move in world space instead of following the bow.
        transform.SetParent(null);
        PlayerAudio();
        StartEccetf();
    }

    private void PlayerAudio()
    {
        AudioClip clip = Resources.Load<AudioClip>("Audio/Bow/"+ Bowattribute.audioname);
        if(clip!=null)
        {
            AudioSource.PlayClipAtPoint(clip,transform.position);
        }
    }

    //开始特效
    private void StartEccetf()
    {
         GameObject temp = Resources.Load<GameObject>("Effect/" + Bowattribute.StarefecctName);
        if(temp!=null)
        {
            StartEffect = Instantiate(temp);
            StartEffect.transform.SetParent(this.transform);
            StartEffect.transform.localEulerAngles = Vector3.zero;
            StartEffect.transform.localRotation = Quaternion.identity;
            StartEffect.transform.localPosition = Vector3.zero;
            StartEffect.transform.localScale = Vector3.one;
        }
    }
    private void EndlEccetf()
    {
         GameObject temp = Resources.Load<GameObject>("Effect/" + Bowattribute.EndefecctName);
        if (temp != null)
        {
            if (StartEffect != null) StartEffect.SetActive(false);
            EndlEffect = Instantiate(temp);
            EndlEffect.transform.SetParent(this.transform);
            EndlEffect.transform.localEulerAngles = Vector3.zero;
            EndlEffect.transform.localRotation = Quaternion.identity;
            EndlEffect.transform.localPosition = Vector3.zero;
            EndlEffect.transform.localScale = Vector3.one;
        }
    }
    #endregion


    void Update () {
		if(isFly)
        {
            // Update only acts after SetData, so player is always set by the time it is read here.
            transform.Translate(transform.forward * flySpeed,Space.World);
            transform.Rotate(Vector3.forward * 10);
            if(Vector3.Distance(transform.position,player.position)>=600)
            {
                Destroy(gameObject);
            }
        }
	}

    #region 碰撞检测
    private void OnTriggerEnter(Collider collision)
    {
        // isFly stays true, so the arrow keeps flying during the one-second delay before removal.
        if (isFly==true && collision.tag == "Enemy")
        {
            EndlEccetf();
            Destroy(gameObject,1);
        }

    }
    #endregion
}

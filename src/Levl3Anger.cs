/*
 * Drives an enemy that walks a loop of CircleItem nodes, starting at circleRoto's head node and
 * moving on to nextnode whenever it gets within 0.3 units. Collisions deal fixed damage and update
 * both HPbarShow and a screen-space HP bar found under "Canvas". The bar is placed over the "Hp"
 * child each frame. At 0 HP it plays "Dying", calls CountdownUI.GameOver and enters the death
 * state, which ignores further hits.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Levl3Anger : MonoBehaviour
{

    public angerState mangerstate;
    public float mmaxhp;
    private float mremhp;
    /// <summary>
    /// 名字
    /// </summary>
    public string mname;
    private CircleItem mcircleitem;
    private Animator anim;
    private Image hp_fill;
    private RectTransform hp_tran;//也就是UI
    private Vector2 tranPos2;
    private Transform player;
    private Transform hpPos;

    public GameObject squirtBlood;
    /// <summary>
    /// 移动速度
    /// </summary>
    public float movspeed;
    void Start()
    {

        mremhp = mmaxhp;
        mcircleitem = Singleton<circleRoto>._instance.headTrans;
        transform.position = mcircleitem.transform.position;
        transform.LookAt(mcircleitem.transform);

        anim = transform.GetComponent<Animator>();
        // The HP bar and its fill image are found by name under "Canvas", so those objects must
        // exist when Start runs.
        hp_tran = GameObject.Find("Canvas").transform.Find("AngelHp").GetComponent<RectTransform>();
        hp_tran.gameObject.SetActive(true);
        hp_fill = hp_tran.transform.Find("Angelfill").GetComponent<Image>();

        player = GameObject.Find("CardboardHead").transform;




        hpPos = transform.Find("Hp").transform;
    }

    void OnTriggerEnter(Collider other)
    {
        float attack = 0;
        // Damage is fixed: 100 from an "Enemy" collider with FireCol and 200 from a "Bullete"
        // collider with BowMov; anything else is ignored.
        if (other.tag == "Enemy")
        {
            if (other.GetComponent<FireCol>() != null)
            {
                attack = 100;
            }
        }
        else if (other.tag == "Bullete")
        {
            if (other.GetComponent<BowMov>() != null)
            {
                attack = 200;
            }
        }

        if (attack > 0)
        {
            BeHint(attack);
        }
    }


    /// <summary>
    /// 受击HP
    /// </summary>
    void BeHint(float _hurt)
    {
        if (mangerstate != angerState.death)
        {
            anim.Play("Hit");
            Instantiate(squirtBlood, new Vector3(transform.position.x, transform.position.y+1.2f, transform.position.z), Quaternion.identity);
            // The loss is capped at the remaining HP, so HP never goes below 0: with 150 left, a
            // 200 hit leaves 0, though the message still reports 200.
            mremhp -= _hurt >= mremhp ? mremhp : _hurt;
            HPbarShow._instance.ShowHP(mmaxhp, mremhp, mname, string.Empty, "造成了"+_hurt+"点伤害");
            hp_fill.fillAmount = mremhp / mmaxhp;
            if (mremhp <= 0)
            {
                anim.Play("Dying");
                Singleton<CountdownUI>._instance.GameOver();
                mangerstate = angerState.death;
                hp_fill.fillAmount = 0;
            }
        }
    }

    void Update()
    {
        float dis = Vector3.Distance(transform.position, mcircleitem.transform.position);
        // Moves movspeed units along its local forward each frame toward the current node; within
        // 0.3 units it switches to the next node and turns toward it over 2 seconds.
        if (dis >= 0.3f)
        {
            transform.LookAt(mcircleitem.transform);
            transform.Translate(Vector3.forward * movspeed, Space.Self);
        }
        else
        {
            mcircleitem = mcircleitem.nextnode;
            transform.DOLookAt(mcircleitem.transform.position, 2);
        }

        // The bar is repositioned only when the dot product of the head's forward vector and this
        // object's world position is positive.
        if (Vector3.Dot(player.forward,transform.position)>0)
        {
            tranPos2 = Camera.main.WorldToScreenPoint(hpPos.position);//世界坐标到屏幕坐标
            hp_tran.position = tranPos2;
        }
    }
}

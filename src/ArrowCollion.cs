/*
 * Handles an arrow's trigger hits. Ground hits just retire the arrow, and apple hits injure the
 * apple and start ArrowMovie. Other hits find the root AnimalModel of the hit object, injure it by
 * body part, report the part to JudgeGame when scoring is on, spawn blood and retire the arrow.
 * DetelComponent retires an arrow by resetting its transform, removing its ArrowAction and
 * Rigidbody and deactivating it.
 */
using UnityEngine;

public class ArrowCollion : MonoBehaviour
{
#region 属性

    //碰撞到的动物的Transform
    private Transform collisionTran;
    //碰撞到的部位
    private int diePart;
    //血液
    private GameObject bloodSplatterFX;

    private ArrowMovie arMo;

    public AnimalModel hitAnimal;

    #endregion

    private void Awake()
    {
        bloodSplatterFX = Resources.Load("FX/BloodSplatterPrefab") as GameObject;
    }

    // Use this for initialization
    void Start()
    {
        arMo = GameObject.Find("Arrow").GetComponent<ArrowMovie>();
        trail= transform.Find("trail").GetComponent<TrailRenderer>();
    }

    JudgeGame judgegame;


    private void Update()
    {
        // JudgeGame is looked up lazily and isScore is copied only once, so later changes to
        // judgegame.isScore are not seen.
        if (judgegame == null)
        {
            judgegame = GameObject.Find("MSG").GetComponent<JudgeGame>();
            isScore = judgegame.isScore;
        }
    }

    private void OnTriggerEnter(Collider collision)
    {       
        //触碰到地面
        if (collision.transform.tag == "plane")
        {
            //自我销毁
            DetelComponent();
        }
        else if (collision.transform.tag == "apple")
        {
            hitAnimal = collision.GetComponent<AnimalModel>();            
            collision.GetComponent<AnimalModel>().Injured((int)transform.GetComponent<ArrowAction>().GetDamage(), 0);          
            arMo.Action(collision.transform, transform);

            //自我销毁
            DetelComponent();
        }

        else if (collision.transform.tag == "sigh")
        {
        }



        else
        {
            //计算碰撞到的部位

            collisionTran = null;
            collisionTran = (collision.transform);
            // Climb to the top of the hierarchy, where the AnimalModel is expected; the part tag
            // still comes from the collider that was hit.
            while (collisionTran.parent != null)
            {
                collisionTran = (collisionTran.parent);
            }

            // Parts map to 0 for head, 1 for limbs and 2 for body; any other tag keeps the
            // previous value of diePart.
            if (collision.transform.tag == "head")
            {
                diePart = 0;
            }
            else if (collision.transform.tag == "limbs")
            {
                diePart = 1;
            }
            else if (collision.transform.tag == "body")
            {
                diePart = 2;
            }

            AnimalModel am = collisionTran.GetComponent<AnimalModel>();
            ArrowAction aa = transform.GetComponent<ArrowAction>();
            if (am != null && aa != null)
                am.Injured((int)aa.GetDamage(), diePart);
  

            //打分判定

                if (isScore)
                    judgegame.AnimalScore(diePart);
      
            //血液特效
            Instantiate(bloodSplatterFX, transform.position, transform.rotation);

            //箭动
            arMo.Action(collision.transform, transform);

            //自我销毁
            DetelComponent();
        }
    }

    //销毁自己
    public void DetelComponent()
    {
        // Retiring removes ArrowAction and Rigidbody, so a reused arrow needs them added again
        // before it can fly.
        transform.position = Vector3.zero;
        transform.rotation = Quaternion.identity;
        Destroy(transform.GetComponent<ArrowAction>());

        Destroy(transform.GetComponent<Rigidbody>());
        trail.startWidth = 0;
        trail.gameObject.SetActive(false);

        gameObject.SetActive(false);
        
    }

    bool isScore;
    private TrailRenderer trail;
}

using UnityEngine;
using UnityEngine.UI;

public class DeadAwake_GetHitPanel : MonoBehaviour
{
    private Image this_image;
    private float thisImageAlpha_int;
    private bool isThin;

    public GameObject clows;
    public GameObject tooth;
    private GameObject hitAnimation;

    private float maxhp;
    private Image hpRed_image;
    // Start is called before the first frame update
    void Start()
    {
        maxhp = DeadAwake_PlayerDataCtrl._playerMold._playerHp;
        hpRed_image = transform.Find("Hp").Find("red").GetComponent<Image>();
        this_image = transform.GetComponent<Image>();
        this_image.color = new Color(255, 255, 255, thisImageAlpha_int);
        DeadAwake_PlayerAudio.instance.FindAudio("Playergethit");
    }

    // Update is called once per frame
    void Update()
    {
        if (isThin)
        {
            thisImageAlpha_int -= 0.1f;
            this_image.color = new Color(255, 255, 255, thisImageAlpha_int);
            if (thisImageAlpha_int <= 0f)
            {
                isThin = false; 
            }
        }
    }
    private void ThinImage()
    {
        isThin = true; 
    }
    public void GetHit(int i,int hp)
    {
        hpRed_image.fillAmount = hp / maxhp;
        thisImageAlpha_int = 1f;
        this_image.color = new Color(255, 255, 255, thisImageAlpha_int);
        Invoke("ThinImage",1f);
        if (i==0)
        {
            hitAnimation = Instantiate(clows, transform.position, transform.rotation);
        }
        else if (i==1)
        {
            hitAnimation = Instantiate(tooth, transform.position, transform.rotation);
        }
        hitAnimation.transform.parent = transform;
        hitAnimation.SetActive(false);
        Invoke("LastHitAnimation",0.7f);
    }
    private void LastHitAnimation()
    {
        DeadAwake_PlayerAudio.instance.PlayAuio("Playergethit");
        hitAnimation.SetActive(true);
    }

}

/*
 * Shows the player-hit overlay: GetHit sets the red HP bar, flashes this Image fully opaque,
 * starts fading it a second later, and spawns a claw or tooth effect that stays hidden for 0.7 s
 * before appearing with the hit sound. Start must run first, since it caches maxhp and preloads
 * the "Playergethit" clip.
 */
using UnityEngine;
using UnityEngine.UI;

public class DeadAwake_GetHitPanel : MonoBehaviour
{
    private Image this_image;
    private float thisImageAlpha;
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
        this_image.color = new Color(255, 255, 255, thisImageAlpha);
        DeadAwake_PlayerAudio.instance.FindAudio("Playergethit");
    }

    // Update is called once per frame
    void Update()
    {
        if (isThin)
        {
            // Fades 0.1 per frame, so from 1 the overlay is clear after about ten frames whatever
            // the frame rate.
            thisImageAlpha -= 0.1f;
            this_image.color = new Color(255, 255, 255, thisImageAlpha);
            if (thisImageAlpha <= 0f)
            {
                isThin = false; 
            }
        }
    }
    private void ThinImage()
    {
        isThin = true; 
    }
    public void GetHit(int attackType,int hp)
    {
        // maxhp is a float, so this divides in floating point: hp 30 of maxhp 120 gives a fill of
        // 0.25.
        hpRed_image.fillAmount = hp / maxhp;
        thisImageAlpha = 1f;
        this_image.color = new Color(255, 255, 255, thisImageAlpha);
        // Pending fades are not cancelled, so a second hit within a second can start fading sooner
        // than one second after itself.
        Invoke("ThinImage",1f);
        if (attackType==0)
        {
            hitAnimation = Instantiate(clows, transform.position, transform.rotation);
        }
        else if (attackType==1)
        {
            hitAnimation = Instantiate(tooth, transform.position, transform.rotation);
        }
        // An attackType other than 0 or 1 leaves hitAnimation as the previous hit's effect.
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

/*
 * Flashes a hit overlay when the player is hurt. GetHit sets the red health bar fill, switches to
 * severity_sprite at 0.3 or less, shows the overlay at full alpha and starts fading it one second
 * later. Hit types 1 and 2 spawn a claw or tooth effect under the panel, kept hidden for one
 * second until LastHitAnimation shows it.
 */
using UnityEngine;
using UnityEngine.UI;

public class Animals_GetHitPanel : MonoBehaviour {
    private Image this_image;
    private float thisImageAlpha;
    private bool isThin;

    public Sprite severity_sprite;
    public GameObject clows;
    public GameObject tooth;
    private GameObject hitAnimation;

    private Image hpRed_image;

    // Use this for initialization
    void Start()
    {
        hpRed_image = transform.Find("Hp").Find("red").GetComponent<Image>();
        this_image = GetComponent<Image>();
        this_image.color = new Color(255, 255, 255, thisImageAlpha);
    }

    // Update is called once per frame
    void Update()
    {
        if (isThin == true)
        {
            // Alpha drops by 0.1 per frame, so the fade from 1 takes about ten frames.
            thisImageAlpha -= 0.1f;
            this_image.color = new Color(255, 255, 255, thisImageAlpha);
            if (thisImageAlpha <= 0)
            {
                isThin = false;
            }
        }
    }

    void ThinImage()
    {
        isThin = true;
    }

    public void GetHit(int hitType,float hp)
    {
        if (BLEController._instace != null)
        { 
        }

        hpRed_image.fillAmount = hp;

        // Nothing here sets the sprite back, so later hits keep the severe look.
        if (hp <= 0.3f)
        {
            this_image.sprite = severity_sprite;
        }
        
        thisImageAlpha = 1;
        this_image.color = new Color(255, 255, 255, thisImageAlpha);
        Invoke("ThinImage", 1f);
        if (hitType != 0)
        {
            if (hitType == 1)
              hitAnimation = Instantiate(clows, transform.position, transform.rotation);
            else if (hitType == 2)
                hitAnimation = Instantiate(tooth, transform.position, transform.rotation);
            hitAnimation.transform.parent = transform;
            hitAnimation.SetActive(false);
            Invoke("LastHitAnimation", 1f);
        }
    }
    void player_hit()
    {
     
    }

    void LastHitAnimation()
    {
        hitAnimation.SetActive(true);
    }
  }

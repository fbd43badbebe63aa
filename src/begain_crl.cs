/*
 * Timed advert screen that leads to the Menu. Awake picks one of two advert images at random, in
 * Chinese or, for any other saved language, in English, and moves the buy button only for the
 * first image. The counter in t ticks once a second before the Menu loads, and go_buy opens the
 * store page.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class begain_crl : MonoBehaviour {

    public Sprite[] image_en;

    public Sprite[] image_cn;
    public Image adv;
    public Text t;
    public Button btn;

    private int i = 3;
    private void Awake()
    {
        //默认语言英文
        string nun = PlayerPrefs.GetString("Archer_Language");
        print("Archer_Language: " + nun);
        if (nun == "Chinese")
        {
            // The integer overload excludes the upper bound, so R is 1 or 2 with even odds.
            int R = Random.Range(1, 3);
            print("R: "+R);
            if (R == 1)
            {
                adv.sprite = image_cn[0];
                btn.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(310f, 81f,0f);
            }
            //这张图片不需要
            else adv.sprite = image_cn[1];
                    
                
            
        }

        else
        {

            int R = Random.Range(1, 3);
            print("R: " + R);
            if (R == 1)
            {
                adv.sprite = image_en[0];
                btn.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(310f, 81f, 0f);
            }
            //这张图片不需要
            else adv.sprite = image_en[1];

        }
             
    }

    public void go_buy()
    {
        Application.OpenURL("https://store.example/app/card-game");
    }

	// Use this for initialization
	void Start () 
    {
       
	    // The first tick comes after one second, then one every second.
	    InvokeRepeating("timecout",1,1);
	}
	
    void timecout()
    {
        t.text = string.Empty;
        t.text = i + "";
        i--;
        // With i starting at 3, the label shows 3, 2, 1 and 0 at seconds 1 to 4, and the fourth
        // tick loads Menu.
        if (i < 0)
        {
            i = 0;

            SceneManager.LoadScene("Menu");


        }
    }
	// Update is called once per frame
	void Update () 
    {
	
	}
}

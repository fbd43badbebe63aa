/*
 * Moves an enemy along world -Z each frame at a speed taken from LevelManager. If it passes z =
 * -17 it takes one point from the shared tower HP, refreshes the TowerHP label and destroys its
 * parent object. GetDamage reads "part#amount" strings, adds a coin reward for the body part and
 * subtracts the amount from HP. At zero or below, Dead pays the coins into ArcherController, plays
 * effects and counts the kill.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Norritec.UltimateTextDamage;
using UnityEngine.UI;

public class AssasinManager : MonoBehaviour
{
    bool isWalking;
    public Transform AssasinPar;
    UltimateTextDamageManager textManager;

    int coinCount;

    /// <summary>
    /// This starting value is replaced in Start by LevelManager.assasinSpeed.
    /// </summary>
    float speed = 25;
    float HP = 10;

    bool damgeKey = true;

    void Start()
    {
        // The text manager is looked up only in this one scene; in any other scene it stays null
        // and Dead shows no floating text.
        if (SceneManager.GetActiveScene().name == "archer_garlevan24")
        {
            textManager = GameObject.Find("TextDamageManager_SCREENSPACE").GetComponent<UltimateTextDamageManager>();
        }

        speed = LevelManager.assasinSpeed;

        StartWarking();
    }

    private void Update()
    {
        if (isWalking)
        {
            AssasinPar.Translate(Vector3.back * speed * Time.deltaTime, Space.World);
        }

        // Zeroing speed stops the movement and marks the penalty as applied; towerHP is clamped so
        // the label never shows below 0%.
        if (transform.position.z < -17 && speed != 0)
        {
            speed = 0;
            ArcherController.towerHP -= 1;
            if (ArcherController.towerHP < 0)
                ArcherController.towerHP = 0;
            GameObject.Find("TowerHP").GetComponent<Text>().text = ArcherController.towerHP + "%";
            Destroy(transform.parent.gameObject);
        }
    }

    void StartWarking()
    {
        isWalking = true;
    }
   
    void Dead()
    {
        if (textManager != null)
            textManager.Add("-100", transform.parent, "default");
        iTween.ShakeRotation(Camera.main.gameObject, new Vector3(2, 2, 1), 0.3f);
        GetComponent<AudioSource>().Play();

        ArcherController.coin += coinCount;
        GameObject.Find("Coin").GetComponent<Text>().text = ArcherController.coin.ToString(); ;
        Destroy(transform.parent.gameObject, 15);

        gameObject.BroadcastMessage("CloseCollider");

        isWalking = false;
        gameObject.GetComponent<Animator>().Play("Dead");

        AssasinPar.parent = null;

        ArcherController.killEnemyCount++;
    }
    void Damage()
    {
        
    }

    void ActiveKey()
    {
        damgeKey = true;
    }

    void GetDamage(string str)
    {
        // An accepted hit starts a half-second window in which later hits are ignored entirely,
        // including the shot counter.
        if (damgeKey)
        {
            damgeKey = false;
            Invoke("ActiveKey", .5f);

            ArcherController.shootOnTargetCount++;
            string[] strAry = str.Split('#');

            if (strAry[0] == "Head")
            {
                coinCount += 10;
            }
            else if (strAry[0] == "Body")
            {
                coinCount += 4;
            }
            else if (strAry[0] == "Hand")
            {
                coinCount += 5;
            }
            else if (strAry[0] == "Leg")
            {
                coinCount += 2;
            }

            // Example: "Head#4" adds 10 coins and drops HP from 10 to 6; an unknown part adds no
            // coins but still deals damage.
            int damage = int.Parse(strAry[1]);
            HP -= damage;
            if (HP <= 0)
                Dead();
        }
    }
}

/*
 * Controls a sturdier enemy with 50 HP that moves along world -Z at LevelManager.knightSpeed. If
 * it passes z = -17 it costs the tower three points. Each accepted "part#amount" hit adds a coin
 * reward by body part and shows the amount times ten as floating text. It then triggers the Hit
 * reaction or, at zero HP, Dead. Dead pays the stored coins into ArcherController, sends
 * CloseCollider and keeps the body for 15 seconds.
 */
using UnityEngine;
using Norritec.UltimateTextDamage;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class KnightManager : MonoBehaviour
{
    bool isWalking;
    public Transform KnightPar;

    public AudioClip[] clip_damge;
    public AudioClip[] clip_dead;

    UltimateTextDamageManager textManager;

    int coinCount;

    float speed = 7;
    float HP = 50;

    bool damgeKey = true;

    void Start()
    {
        if (SceneManager.GetActiveScene().name == "archer_garlevan24")
        {
            textManager = GameObject.Find("TextDamageManager_SCREENSPACE").GetComponent<UltimateTextDamageManager>();
        }

        speed = LevelManager.knightSpeed;

        StartWarking();

        // Run is used only above 10; a speed of 10 or less walks.
        if (speed > 10)
        {
            GetComponent<Animator>().Play("Run");
        }
        else
        {
            GetComponent<Animator>().Play("Walk");
        }
    }

    private void Update()
    {
        if (isWalking)
        {
            KnightPar.Translate(Vector3.back * speed * Time.deltaTime, Space.World);
        }

        // Example: with towerHP at 2, subtracting 3 gives -1 and the clamp shows 0%. Zeroing speed
        // keeps this penalty from being charged twice.
        if (transform.position.z < -17 && speed != 0)
        {
            speed = 0;
            ArcherController.towerHP -= 3;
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
        // clip_dead must hold at least one clip, because Random.Range(0, Length) indexes into it
        // directly.
        GetComponent<AudioSource>().clip = clip_dead[Random.Range(0, clip_dead.Length)];
        GetComponent<AudioSource>().Play();
        ArcherController.coin += coinCount;
        GameObject.Find("Coin").GetComponent<Text>().text = ArcherController.coin.ToString(); ;
        Destroy(transform.parent.gameObject, 15);

        gameObject.BroadcastMessage("CloseCollider");

        isWalking = false;
        gameObject.GetComponent<Animator>().Play("Dead");

        // Clearing KnightPar's parent means it no longer follows that parent's transform after
        // death.
        KnightPar.parent = null;

        ArcherController.killEnemyCount++;
    }
    void Damage()
    {

    }

    void GetDamage(string str)
    {
        // Only one hit per half second gets through; ActiveKey reopens the gate when the Invoke
        // fires.
        if (damgeKey)
        {
            Invoke("ActiveKey", .5f);
            damgeKey = false;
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

            // Example: "Head#5" adds 10 coins, shows "-50" and takes HP from 50 to 45; an
            // unrecognised part still deals damage but pays nothing.
            int damage = int.Parse(strAry[1]);
            if (textManager != null)
                textManager.Add("-" + (damage * 10).ToString(), transform.parent, "default");
            HP -= damage;

            // The death shake is twice the strength of the ordinary hit shake.
            if (HP <= 0)
            {
                Dead();
                iTween.ShakeRotation(Camera.main.gameObject, new Vector3(2, 2, 1), 0.3f);
            }
            else
            {
                iTween.ShakeRotation(Camera.main.gameObject, new Vector3(1, 1, 0.5f), 0.3f);
                GetComponent<AudioSource>().clip = clip_damge[Random.Range(0, clip_damge.Length)];
                GetComponent<AudioSource>().Play();
                GetComponent<Animator>().Play("Hit");
            }
        }


    }
    void ActiveKey()
    {
        damgeKey = true;
    }

    /// <summary>
    /// StartHit stops movement for the Hit animation; FinishHit resumes it with a 0.3 s crossfade
    /// chosen by the same speed rule as Start.
    /// </summary>
    void StartHit()
    {
        isWalking = false;
    }

    void FinishHit()
    {
        isWalking = true;

        if (speed > 10)
        {
            GetComponent<Animator>().CrossFade("Run", 0.3f);
        }
        else
        {
            GetComponent<Animator>().CrossFade("Walk", 0.3f);
        }
    }
}

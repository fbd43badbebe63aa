/*
 * Shows the player's equipped bow and three arrow parts in the armory. It spawns a 3D model for
 * each and fills their stat labels, looking each one up through ReadWeapon by the ids held in
 * PlayerModel. Start runs Init, which caches the spawn points and the labels under the "myself"
 * child, and then calls ShowBow. ShowBow and DestroyBow work as a pair: TitleSelect calls
 * DestroyBow before switching to the shop canvas, and ButtonFunction.LastCanvasButton calls
 * ShowBow on the way back, so the scene holds one set of models at a time.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArsenMyself : MonoBehaviour
{
    /// <summary>
    /// Init assigns these from the child objects, so any Inspector value is replaced at Start.
    /// </summary>
    public Text bowT1;
    public Text bowT2;
    public Text bowT3;
    public Text arrow1T1;
    public Text arrow1T2;
    public Text arrow1T3;
    public Text arrow2T1;
    public Text arrow2T2;
    public Text arrow2T3;
    public Text arrow3T1;
    public Text arrow3T2;
    public Text arrow3T3;
    public Text goldT;
    /// <summary>
    /// Holds the id currently being looked up in ShowBow; it is reused for each of the four items.
    /// </summary>
    private string str;
    private Transform m_tran;
    private Transform pos1;
    private Transform pos;
    private GameObject prefab;
    private GameObject bow;
    private GameObject arrow1;
    private GameObject arrow2;
    private GameObject arrow3;

    /// <summary>
    /// Init must run first, because ShowBow needs the spawn points and labels it caches.
    /// </summary>
    void Start()
    {
        Init();
        ShowBow();
    }

    private void Init()
    {
        m_tran = transform;
        // GameObject.Find only sees active objects, so both spawn points must be active when Start
        // runs.
        pos1 = GameObject.Find("ShowPos1").transform;
        pos = GameObject.Find("ShowPos").transform;
        //武器数值
        bowT1 = m_tran.Find("myself").Find("BowText1").GetComponent<Text>();
        bowT2 = m_tran.Find("myself").Find("BowText2").GetComponent<Text>();
        bowT3 = m_tran.Find("myself").Find("BowText3").GetComponent<Text>();
        arrow1T1 = m_tran.Find("myself").Find("Arrow1Text1").GetComponent<Text>();
        arrow1T2 = m_tran.Find("myself").Find("Arrow1Text2").GetComponent<Text>();
        arrow1T3 = m_tran.Find("myself").Find("Arrow1Text3").GetComponent<Text>();
        arrow2T1 = m_tran.Find("myself").Find("Arrow2Text1").GetComponent<Text>();
        arrow2T2 = m_tran.Find("myself").Find("Arrow2Text2").GetComponent<Text>();
        arrow2T3 = m_tran.Find("myself").Find("Arrow2Text3").GetComponent<Text>();
        arrow3T1 = m_tran.Find("myself").Find("Arrow3Text1").GetComponent<Text>();
        arrow3T2 = m_tran.Find("myself").Find("Arrow3Text2").GetComponent<Text>();
        arrow3T3 = m_tran.Find("myself").Find("Arrow3Text3").GetComponent<Text>();
        goldT = m_tran.Find("myself").Find("Coin").Find("Text").GetComponent<Text>();
    }

    /// <summary>
    /// Refreshes the coin label every frame, so a change to PlayerModel.Coin shows up at once.
    /// </summary>
    void Update()
    {
        goldT.text = PlayerModel.Instance.Coin + "";
    }

    //展示部分
    public void ShowBow()
    {
        // Each model is found by turning the equipped id into its name with GetNum and loading the
        // prefab "Bow/<name>" from Resources. The bow goes to ShowPos1, while all three arrow
        // parts share ShowPos.
        str = PlayerModel.Instance.BowNum;
        prefab = Resources.Load("Bow/" + ReadWeapon.Instance.GetNum(str)) as GameObject;
        bow = Instantiate(prefab, pos1.position, pos1.rotation);
        str = PlayerModel.Instance.Arrow1;
        prefab = Resources.Load("Bow/" + ReadWeapon.Instance.GetNum(str)) as GameObject;
        arrow1 = Instantiate(prefab, pos.position, pos.rotation);
        str = PlayerModel.Instance.Arrow2;
        prefab = Resources.Load("Bow/" + ReadWeapon.Instance.GetNum(str)) as GameObject;
        arrow2 = Instantiate(prefab, pos.position, pos.rotation);
        str = PlayerModel.Instance.Arrow3;
        prefab = Resources.Load("Bow/" + ReadWeapon.Instance.GetNum(str)) as GameObject;
        arrow3 = Instantiate(prefab, pos.position, pos.rotation);
        //武器数值
        str = PlayerModel.Instance.BowNum;
        bowT1.text = ReadWeapon.Instance.GetDamage(str) + "";
        bowT2.text = ReadWeapon.Instance.GetPrecise(str) + "";
        bowT3.text = ReadWeapon.Instance.GetPower(str) + "";

        str = PlayerModel.Instance.Arrow1;
        // The first and second arrow parts show their stats with a percent sign; the bow and the
        // third arrow part show bare numbers.
        arrow1T1.text = ReadWeapon.Instance.GetDamage(str) + "%";
        arrow1T2.text = ReadWeapon.Instance.GetPrecise(str) + "%";
        arrow1T3.text = ReadWeapon.Instance.GetPower(str) + "%";

        str = PlayerModel.Instance.Arrow2;
        arrow2T1.text = ReadWeapon.Instance.GetDamage(str) + "%";
        arrow2T2.text = ReadWeapon.Instance.GetPrecise(str) + "%";
        arrow2T3.text = ReadWeapon.Instance.GetPower(str) + "%";

        str = PlayerModel.Instance.Arrow3;
        arrow3T1.text = ReadWeapon.Instance.GetDamage(str) + "";
        arrow3T2.text = ReadWeapon.Instance.GetPrecise(str) + "";
        arrow3T3.text = ReadWeapon.Instance.GetPower(str) + "";
    }
    /// <summary>
    /// Destroys the four instances made by the last ShowBow; the fields keep pointing at the
    /// destroyed objects until ShowBow replaces them.
    /// </summary>
    public void DestroyBow()
    {
        Destroy(arrow3);
        Destroy(arrow2);
        Destroy(arrow1);
        Destroy(bow);
    }
}

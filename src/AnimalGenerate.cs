/*
 * Spawns animal prefabs and gives them their stats. Each spawn method looks up a model name and
 * stats for an id in AnimalInfo, loads the prefab from the Resources "Animals" folder,
 * instantiates it and passes the stats to its AnimalModel through SetInfo. CreateAnimal uses a
 * spawn point cached in Start, CreateFish uses a random position, and AddApple parents the apple
 * under a given transform. The public stat fields are overwritten by every call, so they only hold
 * the most recent spawn.
 */
using UnityEngine;

public class AnimalGenerate : MonoBehaviour
{
    private Transform[] createPos;
    private GameObject animal;
    private GameObject model;

    //动物信息
    public string name;
    /// <summary>
    /// Stats of the most recently spawned object; pri is filled from AnimalInfo.GetCoin.
    /// </summary>
    public int hp;
    public int def;
    public int spe;
    public int pri;

    // Use this for initialization
    void Start()
    {
        // The array order defines the pos index that CreateAnimal accepts, so 0 is
        // CFourGeneratePoint and 11 is ZTwoGeneratePoint; reordering these lines changes where
        // every caller spawns.
        createPos = new Transform[12];
        createPos[0] = GameObject.Find("CFourGeneratePoint").transform;
        createPos[1] = GameObject.Find("LOneGeneratePoint").transform;
        createPos[2] = GameObject.Find("LTwoGeneratePoint").transform;
        createPos[3] = GameObject.Find("LThreeGeneratePoint").transform;
        createPos[4] = GameObject.Find("ROneGeneratePoint").transform;
        createPos[5] = GameObject.Find("RTwoGeneratePoint").transform;
        createPos[6] = GameObject.Find("RThreeGeneratePoint").transform;
        createPos[7] = GameObject.Find("COneGeneratePoint").transform;
        createPos[8] = GameObject.Find("CTwoGeneratePoint").transform;
        createPos[9] = GameObject.Find("CThreeGeneratePoint").transform;
        createPos[10] = GameObject.Find("ZOneGeneratePoint").transform;
        createPos[11] = GameObject.Find("ZTwoGeneratePoint").transform;

    }

    // Update is called once per frame
    void Update()
    {

    }
    //生成动物
    public GameObject CreateAnimal(string id, int pos)
    {
        name = AnimalInfo.Instance.GetModelName(id);
        model = Resources.Load("Animals/" + name) as GameObject;
        hp = AnimalInfo.Instance.GetHp(id);
        def = AnimalInfo.Instance.GetDef(id);
        spe = AnimalInfo.Instance.GetSpe(id);
        pri = AnimalInfo.Instance.GetCoin(id);

        // pos must be 0 to 11, an index into createPos, and the new object takes both the position
        // and the rotation of that point.
        animal = Instantiate(model, createPos[pos].position, createPos[pos].rotation);
        animal.GetComponent<AnimalModel>().SetInfo(id, hp, def, spe, pri);
        return animal;
    }
    //生成鱼
    public GameObject CreateFish()
    {
        string id;
        // Range(int, int) excludes its upper bound, so this is an even choice between the two fish
        // ids.
        if (UnityEngine.Random.Range(0, 2) == 0)
            id = "10014";
        else
            id = "10015";

        name = AnimalInfo.Instance.GetModelName(id);
        model = Resources.Load("Animals/" + name) as GameObject;
        hp = AnimalInfo.Instance.GetHp(id);
        def = AnimalInfo.Instance.GetDef(id);
        spe = AnimalInfo.Instance.GetSpe(id);
        pri = AnimalInfo.Instance.GetCoin(id);

        // With the exclusive upper bound, z lies in -7..7 and x lies in -16..-9 on one side or
        // 8..15 on the other, so fish never appear with x between -8 and 7.
        int pos_z = UnityEngine.Random.Range(-7, 8);
        int pos_x = 0;
        if (UnityEngine.Random.Range(0, 2) == 0)
            pos_x = UnityEngine.Random.Range(-16, -8);
        else
            pos_x = UnityEngine.Random.Range(8, 16);

        animal = Instantiate(model, new Vector3(pos_x, -6, pos_z), Quaternion.identity);
        animal.GetComponent<AnimalModel>().SetInfo(id, hp, def, spe, pri);

        return animal;
    }
    //生成苹果
    public void AddApple(Transform tran, string id)
    {
        //指定苹果的生成位置
        Vector3 posi = Vector3.zero;
        switch (id)
        {
            // Only these two parent ids get a fixed apple offset; any other id leaves it at zero,
            // which puts the apple at the parent's origin.
            case "10016":
                posi = new Vector3(0f, 2.4f, 1.2f);
                break;
            case "10019":
                posi = new Vector3(0.3f, 2.1f, 0);
                break;
            default:
                break;
        }
        //生成的苹果
        string id1 = "20001";
        name = AnimalInfo.Instance.GetModelName(id1);
        model = Resources.Load("Animals/" + name) as GameObject;
        hp = AnimalInfo.Instance.GetHp(id1);
        def = AnimalInfo.Instance.GetDef(id1);
        spe = AnimalInfo.Instance.GetSpe(id1);
        pri = AnimalInfo.Instance.GetCoin(id1);

        animal = Instantiate(model, Vector3.zero, tran.rotation);
        animal.transform.parent = tran;
        // Local position is set after parenting so the offset is measured in tran's space, not in
        // world space.
        animal.transform.localPosition = posi;
        animal.GetComponent<AnimalModel>().SetInfo(id1, hp, def, spe, pri);
    }
}

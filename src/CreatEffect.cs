using UnityEngine;

/// <summary>
/// 创建特效
/// </summary>
public class CreatEffect : MonoBehaviour
{
    public float creatcd;
    private float creattimer;
    public GameObject effects;
    // Start is called before the first frame update
    void Start()
    {
        Instantiate(effects,transform.position,Quaternion.identity);
    }

    // Update is called once per frame
    void Update()
    {
        creattimer += Time.deltaTime;
        if (creattimer>=creatcd)
        {
            creattimer = 0;
            Instantiate(effects, transform.position, Quaternion.identity);
        }
    }
}

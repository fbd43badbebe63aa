/*
 * Holds one animal's stats, seeded with defaults in Awake and replaced through SetInfo. The AI
 * scripts poll Hp every frame, and Injured lowers it while remembering which part was hit.
 */
using UnityEngine;

public class AnimalModel : MonoBehaviour
{
    //哪种动物
    string id;
    public string Id
    {
        get { return id; }
    }
    //动物生命
    int hp;
    public int Hp
    {
        get { return hp; }
        set { hp = value; }
    }
    //动物防御力
    int defense;
    public int Defense
    {
        get { return defense; }
    }
    //动物速度
    int speed;
    public int Speed
    {
        get { return speed; }
    }
    //动物价格
    int price;
    public int Price
    {
        get { return price; }
        set { price = value; }
    }

    /// <summary>
    /// Last part passed to Injured, reported to JudgeGame when the animal dies.
    /// </summary>
    int diePart;
    public int DiePart
    {
        get { return diePart; }
    }

    void Awake()
    {
        id = "10000";
        hp = 10; defense = 0; speed = 10; price = 10;
    }

    public void SetInfo(string newId, int newHp, int newDefense, int newSpeed, int newPrice)
    {
        id = newId; hp = newHp; defense = newDefense; speed = newSpeed; price = newPrice;
    }

    /// <summary>
    /// Part 0 scales damage by 1.5, part 1 by 0.9, and any other part leaves it unchanged. Defense
    /// is then taken off the scaled hit. Example: damage 20 on part 0 becomes 30, and with defense
    /// 5 hp drops by 25.
    /// </summary>
    public void Injured(int damage, int part)
    {
        float hurt = damage;
        switch (part)
        {
            //身体
            case 0:
                hurt = hurt * 1.5f;
                break;
            //头部
            case 1:
                hurt = hurt * 0.9f;
                break;
        }
        hp = hp + defense - (int)hurt;
        diePart = part;
    }
}

/*
 * Lost Jungle's shared state: the language of its labels (the launcher's choice), the counters of
 * the run, the drop chances of a dead beast, and a lookup that also finds inactive descendants.
 */
using UnityEngine;

public static class LostJungle_GlobalThings
{
    //当前语言，"Chinese" 或 "English"
    public static string language { get { return ArCher_PlayerState.Instance.Language; } }

    public static int crystalNum;
    public static int killedMonsterNum;
    public static int monsterNeeded;
    public static int monsterKilled;

    //怪物死后掉落的概率
    public static float crystalProbability = 0.5f;
    public static float hpElixirProbability = 0.3f;
    public static float mpElixirProbability = 0.3f;

    //按名字查找子物体，包括未激活的
    public static GameObject FindObject(GameObject root, string name)
    {
        foreach (Transform child in root.GetComponentsInChildren<Transform>(true))
        {
            if (child.name == name)
            {
                return child.gameObject;
            }
        }
        return null;
    }
}

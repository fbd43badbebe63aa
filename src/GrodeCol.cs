/*
 * Draws the bag's current score as a row of digit sprites under gradTrans. UpdateGradeShow clears
 * the old digit objects, splits the score into decimal digits, and instantiates one prefab per
 * digit.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GrodeCol : MonoBehaviour
{
    public static GrodeCol _instance;
    /// <summary>
    /// Indexed by digit value, so it needs sprites for 0 through 9.
    /// </summary>
    public Sprite[] SpriteLists;
    public List<int> gradeLists;
    public GameObject GradPafbes;
    public List<GameObject> GradeLists;
    public Transform gradTrans;
    private void Awake()
    {
        _instance = this;
        GradeLists = new List<GameObject>();
        gradeLists = new List<int>();
    }

    private void UpdateLists()
    {
        foreach (GameObject go in GradeLists)
        {
            Destroy(go);
        }
        gradeLists.Clear();
       
        int[] listsvalue = new int[] { 100000, 10000, 1000, 100, 10, 1 };
        // The clamp keeps the score within six digits, the most the divisor table can split.
        int grade = BagCol._instance.GRADE > 999999 ? 999999 : BagCol._instance.GRADE;
        int i = 0;
        // The starting divisor is the highest one the score reaches, so no leading zeros are
        // produced; a score of 0 starts at divisor 1 and gives a single 0.
        if (grade >= 100000)
        {
            i = 0;
        }
        else if (grade >= 10000)
        {
            i = 1;
        }
        else if (grade >= 1000)
        {
            i = 2;
        }
        else if (grade >= 100)
        {
            i = 3;
        }
        else if (grade >= 10)
        {
            i = 4;
        }
        else
        {
            i = 5;
        }
        // 4072 starts at 1000: 4 rem 72, then 0 rem 72, 7 rem 2, 2 rem 0, giving [4, 0, 7, 2].
        while (true)
        {
            int d = grade / listsvalue[i++];
            grade = grade % listsvalue[i - 1];
            gradeLists.Add(d);
            if (i >= listsvalue.Length)
            {
                break;
            }
        }
    }
    /// <summary>
    /// 清除数据含的图片
    /// </summary>
    private void DesSpr()
    {
        // Destroy takes effect at the end of the frame, so childCount stays the same while this
        // loop runs and every child is reached.
        for (int i = 0; i < gradTrans.childCount; i++)
        {
            Destroy(gradTrans.GetChild(i).gameObject);
        }
    }
    /// <summary>
    /// 更新分数的显示
    /// </summary>
    public void UpdateGradeShow()
    {
        DesSpr();
        UpdateLists();
        foreach (int i in gradeLists)
        {
            GameObject go = Instantiate(GradPafbes);
            // The new digit is parented first and then its local pose is reset, so each digit sits
            // at the parent's origin.
            go.transform.SetParent(gradTrans);
            go.transform.localEulerAngles = Vector3.zero;
            go.transform.localPosition = Vector3.zero;
            go.transform.localRotation = Quaternion.identity;
            go.transform.localScale = Vector3.one;
            go.GetComponent<Image>().sprite = SpriteLists[i];
        }
    }
}

/*
 * Builds one floating score popup: AddGradeTx parents the popup, stores the score, splits it into
 * decimal digits and adds one digit sprite per digit under gradTrans. The caller instantiates the
 * popup and calls AddGradeTx once.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GrodShowTx : MonoBehaviour
{
    public Sprite[] SpriteLists;
    public List<int> gradeLists;
    public GameObject GradPafbes;
    public List<GameObject> GradeLists;
    public Transform gradTrans;
    private playerStates m_playerstates;
    private int grade;

    private void Awake()
    {
        // Needs an object tagged "Player" that has a playerStates component.
        m_playerstates = GameObject.FindGameObjectWithTag("Player").GetComponent<playerStates>();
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
        // Works on a copy so the stored score is kept while digits are peeled off.
        int _grade = grade;
        int i = 0;
        // Starting at the highest divisor the score reaches removes leading zeros; 305 starts at
        // 100 and gives [3, 0, 5], and 0 gives [0].
        if (_grade >= 100000)
        {
            i = 0;
        }
        else if (_grade >= 10000)
        {
            i = 1;
        }
        else if (_grade >= 1000)
        {
            i = 2;
        }
        else if (_grade >= 100)
        {
            i = 3;
        }
        else if (_grade >= 10)
        {
            i = 4;
        }
        else
        {
            i = 5;
        }
        while (true)
        {
            // This score is not clamped, so for a score of 1,234,567 the first quotient by 100000
            // is 12, and that number is the sprite index.
            int d = _grade / listsvalue[i++];
            _grade = _grade % listsvalue[i - 1];
            gradeLists.Add(d);
            if (i >= listsvalue.Length)
            {
                break;
            }
        }
    }

    /// <summary>
    /// 更新文本
    /// </summary>
    /// <param name="grade">分数</param>
    /// <param name="_trans">父节点</param>
    public void AddGradeTx(int grade,Transform _trans)
    {
        // The popup is parented under the chosen canvas and zeroed there before its digits are
        // built.
        transform.SetParent(_trans);
        transform.localEulerAngles = Vector3.zero;
        transform.localPosition = Vector3.zero;
        this.grade = grade;
        UpdateLists();
        foreach (int i in gradeLists)
        {
            GameObject go = Instantiate(GradPafbes);
            go.transform.SetParent(gradTrans);
            go.transform.localEulerAngles = Vector3.zero;
            go.transform.localPosition = Vector3.zero;
            go.transform.localRotation = Quaternion.identity;
            go.transform.localScale = Vector3.one;
            go.GetComponent<Image>().sprite = SpriteLists[i];
        }
    }
}

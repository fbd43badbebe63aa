/*
 * Spawns a floating score popup from a prefab and gives it the score and a random canvas to sit
 * under.
 */
using UnityEngine;

public class GameCol : MonoBehaviour
{
    public static GameCol _instance;

    public GameObject gradePafbes;
    public Transform[] _canvas;

    private void Awake()
    {
        _instance = this;
    }

    public void AddGradeShow(int _grade)
    {
        GameObject go = Instantiate(gradePafbes);
        // The int overload of Random.Range excludes its upper bound, so every canvas in the array
        // can be picked.
        go.GetComponent<GrodShowTx>().AddGradeTx(_grade, _canvas[Random.Range(0, _canvas.Length)]);
    }
}

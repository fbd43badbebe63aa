using UnityEngine;
using UnityEngine.UI;

public class ChallengePlayerObject : MonoBehaviour
{
    public Text playerName;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

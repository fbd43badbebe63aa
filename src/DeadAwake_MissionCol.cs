using UnityEngine;

public class DeadAwake_MissionCol : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        switch (DeadAwake_PlayerDataCtrl._playerMold._newMission)
        {
            case 1:
                GameObject ms1 = Resources.Load("DeadAwake_MsPrefabs/Ms1") as GameObject;
                Instantiate(ms1, Vector3.zero, Quaternion.identity);
                break;
            case 2:
                GameObject ms2 = Resources.Load("DeadAwake_MsPrefabs/Ms2") as GameObject;
                Instantiate(ms2, Vector3.zero, Quaternion.identity);
                break;
            case 3:
                GameObject ms3 = Resources.Load("DeadAwake_MsPrefabs/Ms3") as GameObject;
                Instantiate(ms3, Vector3.zero, Quaternion.identity);
                break;
            case 4:
                GameObject ms4 = Resources.Load("DeadAwake_MsPrefabs/Ms4") as GameObject;
                Instantiate(ms4, Vector3.zero, Quaternion.identity);
                break;
            case 5:
                GameObject ms5 = Resources.Load("DeadAwake_MsPrefabs/Ms5") as GameObject;
                Instantiate(ms5, Vector3.zero, Quaternion.identity);
                break;
        }
    }
}

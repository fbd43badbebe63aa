/*
 * Picks the mission from the saved progress: reads _newMission and instantiates the matching Ms1
 * to Ms5 prefab from Resources at the world origin. For 3, for example, DeadAwake_MsPrefabs/Ms3 is
 * loaded; any other value spawns nothing.
 */
using UnityEngine;

public class DeadAwake_MissionCol : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        switch (DeadAwake_PlayerDataCtrl._playerMold._newMission)
        {
            case 1:
                Instantiate(Resources.Load("DeadAwake_MsPrefabs/Ms1") as GameObject, Vector3.zero, Quaternion.identity);
                break;
            case 2:
                Instantiate(Resources.Load("DeadAwake_MsPrefabs/Ms2") as GameObject, Vector3.zero, Quaternion.identity);
                break;
            case 3:
                Instantiate(Resources.Load("DeadAwake_MsPrefabs/Ms3") as GameObject, Vector3.zero, Quaternion.identity);
                break;
            case 4:
                Instantiate(Resources.Load("DeadAwake_MsPrefabs/Ms4") as GameObject, Vector3.zero, Quaternion.identity);
                break;
            case 5:
                Instantiate(Resources.Load("DeadAwake_MsPrefabs/Ms5") as GameObject, Vector3.zero, Quaternion.identity);
                break;
        }
    }
}

/*
 * When an object tagged Player enters its trigger, it removes itself and adds one to
 * LostJungle_GlobalThings.crystalNum.
 */
using UnityEngine;

public class LostJungle_Crystal : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        if(other.transform.CompareTag("Player"))
        {
            Destroy(this.gameObject);
            LostJungle_GlobalThings.crystalNum++;
        }
    }

}

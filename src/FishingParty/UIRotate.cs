using UnityEngine;

namespace FishingParty
{
    public class UIRotate : MonoBehaviour
    {
        float speed = 100f;

        // Start is called before the first frame update
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {
            transform.Rotate(Vector3.forward * Time.deltaTime * speed);
        }
    }
}

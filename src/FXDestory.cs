using UnityEngine;

public class FXDestory : MonoBehaviour {


    private float timer;


	// Update is called once per frame
	void Update () {

        timer += Time.deltaTime;
        if (timer >= 1)
        {
            Destroy(gameObject);
        }
	}
}

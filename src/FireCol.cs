/*
 * An enemy projectile. Fire aims it at a target, detaches it and sends it forward by speed units
 * per frame until it is 1000 units from the main camera.
 */
using UnityEngine;

public class FireCol : MonoBehaviour {

    bool isFire = false;//是否发射
    public float speed;//速度
    public GameObject boom;
    public float attack;

    public void Fire(Transform _trc)
    {
        transform.LookAt(_trc);
        transform.SetParent(null);
        isFire = true;

    }
    void Update () {
		if(isFire)
        {
            transform.Translate(transform.forward * speed, Space.World);
            if(Vector3.Distance(transform.position,Camera.main.transform.position)>=1000)
                Destroy(gameObject);
        }
	}

    void OnTriggerEnter(Collider collision)
    {
        // Enemy colliders are ignored. Anything else shows boom and removes the projectile a
        // second later, with a sound when it is the Player.
        if (collision.tag == "Enemy")
            return;
        if (collision.tag == "Player")
        {
            MussicCol._instance.PlayFireBoom(transform.position);
        }
        boom.SetActive(true);
        Destroy(gameObject,1);
    }
}

/*
 * Walks a chain of CircleItem nodes starting at circleRoto's headTrans. It moves straight toward
 * the current node by movspeed per frame. Within 0.3 units it turns toward that node over 1 s and
 * switches to the next node.
 */
using UnityEngine;
using DG.Tweening;

public class BossRota : MonoBehaviour {

	private CircleItem rootItem;
	public float movspeed;
	void Start () {
		rootItem=Singleton<circleRoto>._instance.headTrans;
	}
	
	void Update () {
		float distance=Vector3.Distance(transform.position,rootItem.transform.position);
		if(distance>=0.3f)
		{
			transform.LookAt(rootItem.transform);
			transform.Translate(Vector3.forward*movspeed,Space.World);
		}
		else
		{
			transform.DOLookAt(rootItem.transform.position,1f);
			rootItem=rootItem.nextnode;
		}
	}


}

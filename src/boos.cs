/*
 * Dragon boss death: before KlFlyCol's own DeleteMy runs, it saves warehouse data, switches off
 * BGM and unlocks the map id from DragonhatcherCol's pnextmapid. After 3 seconds it activates
 * levlevCol under Canvas.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

//drgonBOSS
public class boos  : KlFlyCol {

	public override void DeleteMy()
	{
		Singleton<UIMywarehouse>._instance.SaveFllMessage();
		GameObject.Find("BGM").SetActive(false);
		Invoke("Stap",3f);
		Singleton<MapDataCol>._instance.SetSaveMapid(Singleton<DragonhatcherCol>._instance.info.pnextmapid,true);
		base.DeleteMy();
	}

	private void Stap()
	{
	    GameObject.Find("Canvas").transform.Find("levlevCol").gameObject.SetActive(true);
	}
}

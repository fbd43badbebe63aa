/*
 * Publishes the latest instance statically and shows or hides the FX_Butterflies object found in
 * Awake. Find sees only active objects; with none found, toggling does nothing.
 */
using UnityEngine;

//主菜单: 蝴蝶特效的显示与隐藏
public class MainMenu_Log : MonoBehaviour
{
	public static MainMenu_Log _instance = null;
	private GameObject fx_butterflies;

	void Awake()
	{
		_instance = this;
		fx_butterflies = GameObject.Find ("FX_Butterflies");
	}

	public void Close_fx_butterflies()
	{
		if (fx_butterflies != null)
			fx_butterflies.SetActive (false);
	}

	public void show_fx_butterflies()
	{
		if (fx_butterflies != null)
			fx_butterflies.SetActive (true);
	}
}

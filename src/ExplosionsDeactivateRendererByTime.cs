/*
 * Shows the renderer each time the object is enabled and hides it TimeDelay seconds later, 1 s by
 * default.
 */
using UnityEngine;

public class ExplosionsDeactivateRendererByTime : MonoBehaviour 
{
	//Prefab behavior
	public float TimeDelay = 1;//time to disable(in seconds)
	private Renderer rend;//Our renderer
	//***
	void Awake()
	{
		//Find our renderer
		rend = GetComponent<Renderer>();
	}
	//***
	void DeactivateRenderer()
	{
		//Disable the rendering feature
		rend.enabled = false;
	}
	//***
	void OnEnable()
	{
		//When the effect is activated, enable the renderer, and call the DeactivateRenderer definition, with time equal to TimeDelay
		rend.enabled = true;
		Invoke("DeactivateRenderer", TimeDelay);
	}
	
}

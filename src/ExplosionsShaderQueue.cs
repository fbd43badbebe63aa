/*
 * Shifts render order by AddQueue at start. It changes the Renderer's shared material when a
 * Renderer exists, and otherwise the Projector's material 0.1 s later. On disable, a Renderer's
 * shared material is set to -1, which means the shader's own queue.
 */
using UnityEngine;

public class ExplosionsShaderQueue : MonoBehaviour
{
	//Prefab behavior
	public int AddQueue = 1;//Add or substract render queue(For editor only)
	private Renderer rend;//Our renderer
	//***
	void Start()
	{
		//Find our renderer component
		rend = GetComponent<Renderer>();
		if(rend != null)
		{
			//Change the shader queue
			rend.sharedMaterial.renderQueue = rend.sharedMaterial.renderQueue + AddQueue;
		}
		else
		{
			//Init before try 
			Invoke("SetProjectorQueue", 0.1f);
		}
	}
	//***
	void SetProjectorQueue()
	{
		//Find projector component and change queue
		GetComponent<Projector>().material.renderQueue = GetComponent<Projector>().material.renderQueue + AddQueue;
	}
	//***
	void OnDisable()
	{
		//Set default queue
		if(rend != null) rend.sharedMaterial.renderQueue = -1;
	}
}

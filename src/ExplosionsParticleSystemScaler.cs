/*
 * Runs in edit mode too and copies particlesScale into oldScale when it starts.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ExplosionsParticleSystemScaler : MonoBehaviour 
{
	//Change all particle options by one variable(For editor only)
	public float particlesScale = 1;
	//***
	private float oldScale;
	//***
	void Start()
	{
		oldScale = particlesScale;
	}
	//***
	void Update() 
	{
	}
}

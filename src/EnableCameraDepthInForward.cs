/*
 * Makes the attached camera render a depth texture from startup, so depth-based shaders can sample
 * it in forward rendering.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class EnableCameraDepthInForward : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		Set();
	}

	void Set ()
	{
		// Only the None mode is replaced, so a depth mode already set on the camera is kept as it
		// is.
		if(GetComponent<Camera>().depthTextureMode == DepthTextureMode.None)
		{
			GetComponent<Camera>().depthTextureMode = DepthTextureMode.Depth;
		}	
	}
}

/*
 * Draws sightTexture each GUI pass, scaled by sightSize and centred on screen, where arrows aim.
 */
using UnityEngine;

public class CutRope_aim : MonoBehaviour
{
	public Texture sightTexture;
	public float sightSize=1;

	private void OnGUI()
	{
		GUI.DrawTexture (new Rect (Screen.width / 2 - sightTexture.width * sightSize / 2, Screen.height / 2 - sightTexture.height * sightSize / 2, sightTexture.width*sightSize, sightTexture.height*sightSize), sightTexture, ScaleMode.ScaleToFit);
	}
}

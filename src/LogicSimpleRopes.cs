/*
 * Draws the simple ropes demo's instructions on each OnGUI pass, after the shared header that
 * explains the 1–4 scene keys.
 */
using UnityEngine;

public class LogicSimpleRopes : MonoBehaviour 
{

	void OnGUI()
	{

		LogicGlobal.GlobalGUI();
		
		GUILayout.Label( "Simple persistent rope test (procedural rope and linkedobjects rope)" );
		GUILayout.Label( "Move the mouse while holding down the left button to move the camera" );
		GUILayout.Label( "Use the spacebar to shoot balls and aim for the ropes to test the physics" );

	}

}

/*
 * Lets number keys 1–4 load build scenes 0–3 in the rope demos. It also provides GlobalGUI, the
 * shared header that each demo's OnGUI draws first.
 */
using UnityEngine;

public class LogicGlobal : MonoBehaviour 
{
	void Start () 
	{
		
	}
	
	void Update () 
	{

		if( Input.GetKeyDown( KeyCode.Alpha1 ) )
			Application.LoadLevel( 0 );

		if( Input.GetKeyDown( KeyCode.Alpha2 ) )
			Application.LoadLevel( 1 );

		if( Input.GetKeyDown( KeyCode.Alpha3 ) )
			Application.LoadLevel( 2 );

		if( Input.GetKeyDown( KeyCode.Alpha4 ) )
			Application.LoadLevel( 3 );

	}

	public static void GlobalGUI()
	{

		GUILayout.Label( "Press 1-4 to select different sample scenes" );
		GUILayout.Space( 20 );

	}

}

/*
 * Destroys its object once accumulated frame time exceeds SecondsToDie, which is 10 seconds by
 * default; the timer restarts at zero in Start.
 */
using UnityEngine;

public class DieTimer : MonoBehaviour 
{
	public float SecondsToDie = 10.0f;
	private float m_fTimer = 0f;

	// Use this for initialization
	void Start () 
	{
		m_fTimer = 0f;
	}
	
	// Update is called once per frame
	void Update () 
	{
		m_fTimer = m_fTimer + Time.deltaTime;

		if( m_fTimer > SecondsToDie )
		{
			Destroy( gameObject );
		}

	}
}

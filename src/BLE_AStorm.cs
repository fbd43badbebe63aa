/*
 * Passes bow presses and releases to ArcherController.
 */
using UnityEngine;

public class BLE_AStorm : MonoBehaviour {
	public ArcherController archer_ctrl;

	public void PullDown () {
		archer_ctrl.PullDown ();
	}

	public void PullUp () {
		archer_ctrl.PullUp ();
	}

	private void Update()
	{
		// Mouse input counts only while _isLog is set, but the A key always works.
		if (ArCher_PlayerState.Instance._isLog)
		{
			if (Input.GetMouseButtonDown(0))
			{
				PullDown();
			}
			if (Input.GetMouseButtonUp(0))
			{
				PullUp();
			}
		}

		if (Input.GetKeyDown (KeyCode.A))
        {
            PullDown();
        }
        if (Input.GetKeyUp(KeyCode.A))
        {
            PullUp();
        }
	}
}

/*
 * Moves the object two units along x and back forever, easing in and out, after a 0.1 second
 * delay.
 */
using UnityEngine;

public class MoveSample : MonoBehaviour 
{
	void Start () 
	{
		iTween.MoveBy(gameObject, iTween.Hash("x",2,"easeType","easeInOutExpo","loopType","pingPong","delay",.1));
	}
}

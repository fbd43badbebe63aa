/*
 * AI unit states, numbered 0 to 3. Idle is 0, so it is the value of an unset field.
 */
using UnityEngine;

public enum AIState
{
	Idle,
	Patrol,
	Attacking,
	TurnPosition
}

/*
 * Seven hero states. Idle is the default 0 and petrifyState is the last, 6.
 */
using UnityEngine;

public enum heroState{
	idle,
	randIdle,
	read,
	rshort,
	death,
    shootSkill,
    petrifyState
}

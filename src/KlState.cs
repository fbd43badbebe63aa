/*
 * Six action states, numbered 0 to 5, covering flight, attacks, being hit and death.
 */
using UnityEngine;
/// <summary>
/// 异变火神状态
/// </summary>
public enum KlState
{
    readfly,
    handfly,
    fireAtk,
    firepichak,
    behit,
    death
}

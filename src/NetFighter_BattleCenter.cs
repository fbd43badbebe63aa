/*
 * Exposes a floor flag, on by default, as a scene component.
 */
using GameSparks.Api.Requests;
using GameSparks.RT;
using UnityEngine;

public class NetFighter_BattleCenter : MonoBehaviour
{
    public bool FixedFloor = true;

    void Start()
    {
    }

}

/*
 * Two modes with explicit values 0 and 1, so reordering the members keeps their numbers.
 */
using UnityEngine;

public enum IncubatedMode
{
    DragonNum = 0,      //龙数量
    InitArr = 1
}

/*
 * Three modes with explicit values 0 to 2, so reordering the members keeps their numbers.
 */
using UnityEngine;

public enum IncubatedMode
{
    DragonNum = 0,      //龙数量
    InitArr = 1,
    deltaTime = 2       //定时孵化
}

/*
 * Dragon kinds, valued 0 to 3. Poison is 0, the default of an unset field.
 */
using UnityEngine;


/// <summary>
/// Dragon_ 龙种类
/// </summary>
public enum DragonType
{
    poison,
    fire,
    boos,
    normal
}

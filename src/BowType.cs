/*
 * Seven arrow kinds, numbered 0 to 6 in declaration order. Inserting or reordering members changes
 * any number already stored for an arrow, so new kinds belong at the end.
 */
using UnityEngine;

public enum BowType
{
    /// <summary>
    /// 专破冰甲箭
    /// </summary>
    bow_Armor,
    /// <summary>
    /// 破甲箭
    /// </summary>
    bow_Stinger,
    /// <summary>
    /// 专破火甲箭
    /// </summary>
    bow_Kerosene,
    /// <summary>
    /// 宽射程箭
    /// </summary>
    bow_Wide,
    /// <summary>
    /// 专破雷电箭
    /// </summary>
    bow_lightning,
    /// <summary>
    /// 专破冰甲箭
    /// </summary>
    bow_Ice,
    /// <summary>
    /// 技能箭
    /// </summary>
    bow_item,
    
}

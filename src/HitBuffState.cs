/*
 * Status effects a hit can leave on a target, numbered 0 to 3 in declaration order.
 */
using UnityEngine;

public enum HitBuffState{
    _Toxicosis, //中毒
    _Bums,      //烧伤
    _Anesthesia,//麻醉
    _Frozen     //冰冻
}

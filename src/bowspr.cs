/*
 * Pairs a BowMes value with a UI Image. With no access modifier the struct is internal to its
 * assembly.
 */
using UnityEngine;
using UnityEngine.UI;

struct bowspr
{
    public BowMes _mes;
    public Image _spr;
}

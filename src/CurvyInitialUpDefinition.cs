/*
 * Two up-vector choices marked obsolete. Warning 618 is switched off from here to the end of the
 * file, so using obsolete members compiles quietly.
 */
using UnityEngine;

#pragma warning disable 618

/// <summary>
/// Online Help: http://www.fluffyunderware.com/curvy/help/CurvyInitialUpDefinition
/// </summary>
[System.Obsolete]
public enum CurvyInitialUpDefinition
{
    ControlPoint,
    MinAxis
}

/*
 * Three-way setting. Yes is 0, so an unset field reads as Yes, not Auto.
 */
using UnityEngine;
namespace FluffyUnderware.Curvy.Generator
{
    /// <summary>
    /// Yes, No or Auto
    /// </summary>
    public enum CGYesNoAuto
    {
        Yes,
        No,
        Auto
    }
}

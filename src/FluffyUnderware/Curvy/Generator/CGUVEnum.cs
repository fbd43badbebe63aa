/*
 * A texture axis choice, U as 0 or V as 1, both declared on one line.
 */
using UnityEngine;
namespace FluffyUnderware.Curvy.Generator
{
    /// <summary>
    /// U or V
    /// </summary>
    public enum CGUVEnum
    {
        U,V
    }
}

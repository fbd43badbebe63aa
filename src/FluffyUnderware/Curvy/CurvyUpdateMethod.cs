/*
 * Chooses which Unity loop runs the update: Update (0), LateUpdate (1) or FixedUpdate (2).
 */
using UnityEngine;

namespace FluffyUnderware.Curvy
{
    /// <summary>
    /// Curvy UpdateMethod
    /// </summary>
    public enum CurvyUpdateMethod
    {
        Update,
        LateUpdate,
        FixedUpdate
    }
}

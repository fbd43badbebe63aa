/*
 * Collider kinds for generator modules, 0 to 3 in order. Mesh, Box and Sphere each yield null when
 * the module has no collider, no MeshFilter or no children. Callers must therefore handle null for
 * every kind but None.
 */
using UnityEngine;

namespace FluffyUnderware.Curvy.Generator
{
    public enum CGColliderEnum
    {
        /// <summary>
        /// Generate Trigger Only
        /// </summary>
        None,
        /// <summary>
        /// Return the first collider found on the module. Return NULL if not found
        /// </summary>
        Mesh,
        /// <summary>
        /// Check gameobject/children for MeshFilters and generate a box collider around it. Return NULL if not found
        /// </summary>
        Box,
        /// <summary>
        /// Generate 2 spehere colliders - The module should be a child of the objects it affects. Return NULL if the module has no children
        /// </summary>
        Sphere
    }
}

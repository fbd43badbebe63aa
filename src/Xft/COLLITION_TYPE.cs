/*
 * Collision test choice: a sphere shape (0) or a collision layer (1).
 */
using UnityEngine;
namespace Xft
{
    [System.Serializable()]
    public enum COLLITION_TYPE
    {
        Sphere,
        CollisionLayer

    }
}

/*
 * Emit from a mesh's vertices (0) or from its triangles (1).
 */
using UnityEngine;

namespace Xft
{
    [System.Serializable()]
    public enum MESHEMIT_TYPE
    {
        ByVertex,
        ByTriangle
    }
}

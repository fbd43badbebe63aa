/*
 * Emitter shapes, 0 to 5. Mesh is the only mixed-case member.
 */
using UnityEngine;
namespace Xft
{
    [System.Serializable()]
    public enum EMITTYPE
    {
        POINT,
        BOX,
        SPHERE,
        CIRCLE,
        LINE,
		Mesh
    }

}

/*
 * Render styles: sprite, ribbon trail, cone or custom mesh, valued 0 to 3.
 */
using UnityEngine;
namespace Xft
{
    [System.Serializable()]
    public enum RENDER_TYPE
    {
        Sprite,
        RibbonTrail,
        Cone,
        CustomMesh

    }
  
}

/*
 * Runs the camera's rendered image through the twist material before display. If no material is
 * set, the image is copied through unchanged.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class Ixtanex_Twist : MonoBehaviour {
    public Material twistMaterial;

    void OnRenderImage(RenderTexture src,RenderTexture dest)
    {
        if(null != twistMaterial)
        {
            Graphics.Blit(src, dest, twistMaterial);
        }
        else
        {
            Graphics.Blit(src, dest);
        }
    }
}

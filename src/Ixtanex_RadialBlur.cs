/*
 * Applies a full-screen radial blur. Each frame the screen is shrunk to an eighth of its size and
 * blurred by shader pass 0, then pass 1 combines that blur with the full-size image. Without a
 * material, or with either setting at zero, the frame is copied through unchanged.
 */
using UnityEngine;

public class Ixtanex_RadialBlur : Ixtanex_PostEffectsBase
{
    public Shader stretchEffectShader;
    private Material stretchEffectMaterial = null;
    public float m_SampleDist = 1.0f;
    public float m_SampleStrength = 1.0f;

    public Material material
    {
        get
        {
            // Each read calls CheckShaderAndCreateMaterial with the cached material and stores
            // whatever it returns.
            stretchEffectMaterial = CheckShaderAndCreateMaterial(stretchEffectShader, stretchEffectMaterial);
            return stretchEffectMaterial;
        }
    }

    void OnRenderImage(RenderTexture src, RenderTexture dest)
    {
        if (null != material && m_SampleDist != 0.0f && m_SampleStrength != 0.0f)//判断是否与半径模糊的配置相匹配.
        {
            // Integer division, e.g. 1920x1080 becomes 240x135.
            var rtW = src.width / 8;
            var rtH = src.height / 8;

            material.SetFloat("_SampleDist", m_SampleDist);
            material.SetFloat("_SampleStrength", m_SampleStrength);

            RenderTexture rt1 = RenderTexture.GetTemporary(rtW, rtH, 0, RenderTextureFormat.ARGBHalf);
            rt1.filterMode = FilterMode.Bilinear;
            Graphics.Blit(src, rt1);//坐标转换

            RenderTexture rt2 = RenderTexture.GetTemporary(rtW, rtH, 0, RenderTextureFormat.ARGBHalf);
            rt2.filterMode = FilterMode.Bilinear;
            Graphics.Blit(rt1, rt2, material, 0);//pass 0 模糊处理

            // Pass 1 reads the blurred texture through _BlurTex while it samples the
            // full-resolution source.
            material.SetTexture("_BlurTex", rt2);
            Graphics.Blit(src, dest, material, 1);//pass 1 增强处理

            // Both temporary textures go back to Unity's pool every frame.
            RenderTexture.ReleaseTemporary(rt1);
            RenderTexture.ReleaseTemporary(rt2);
        }
        else
        {
            Graphics.Blit(src, dest);
        }
    }
}

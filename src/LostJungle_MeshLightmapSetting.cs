/*
 * Keeps a renderer's baked lightmap index and scale-offset in serialized fields and restores them
 * to the renderer on Start.
 */
using UnityEngine;

/**
  * 存储 Mesh 上使用的烘焙光照贴图信息的脚本。只有加上本脚本后才会保存烘焙的光照贴图信息，否则不会保存。
  */
[ExecuteInEditMode]
[RequireComponent(typeof(Renderer))]
public class LostJungle_MeshLightmapSetting : MonoBehaviour
{
    // 从烘焙资源保存的光照贴图索引。
    [HideInInspector]
    public int lightmapIndex;

    // 把光照贴图 UV 映射到 Mesh 的缩放比例和偏移。
    [HideInInspector]
    public Vector4 lightmapScaleOffset;

    public void SaveSettings()
    {
        Renderer render = GetComponent<Renderer>();
        lightmapIndex = render.lightmapIndex;
        lightmapScaleOffset = render.lightmapScaleOffset;
    }

    public void LoadSettings()
    {
        Renderer render = GetComponent<Renderer>();
        render.lightmapIndex = lightmapIndex;
        render.lightmapScaleOffset = lightmapScaleOffset;
    }

    void Start()
    {
        LoadSettings();
        // ExecuteInEditMode makes Start run in the editor too, where the component stays; in play
        // mode it restores the values and then removes itself.
        if (Application.isPlaying)
        {
            Destroy(this);
        }
    }
}

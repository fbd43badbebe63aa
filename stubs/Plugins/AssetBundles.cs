// Stand-in for Unity's AssetBundles sample manager (namespace AssetBundles): assets are served by name from the Resources stand-in.
using System;
using System.Collections;
using UnityEngine;

namespace AssetBundles
{
    /// <summary>An operation a coroutine can yield on (StartCoroutine(op)); done a frame after it was made.</summary>
    public abstract class AssetBundleLoadOperation : IEnumerator
    {
        readonly int madeFrame = Time.frameCount;
        public object Current { get { return null; } }
        public bool MoveNext() { return !IsDone(); }
        public void Reset() { }
        public virtual bool IsDone() { return Time.frameCount > madeFrame; }
    }

    public abstract class AssetBundleLoadAssetOperation : AssetBundleLoadOperation
    {
        public abstract T GetAsset<T>() where T : UnityEngine.Object;
    }

    public class AssetBundleLoadAssetOperationFull : AssetBundleLoadAssetOperation
    {
        readonly string bundleName, assetName;
        readonly Type type;
        public AssetBundleLoadAssetOperationFull(string bundleName, string assetName, Type type) { this.bundleName = bundleName; this.assetName = assetName; this.type = type; }
        /// <summary>Resources.Load(assetName) or Resources.Load(bundleName/assetName) of the type; null until done or if missing.</summary>
        public override T GetAsset<T>()
        {
            if (!IsDone()) return null;
            // Loads from Resources by asset name, then by bundle/asset path, whereas the sample
            // manager returns the asset from the loaded bundle's request.
            return (Resources.Load(assetName, type) ?? Resources.Load(bundleName + "/" + assetName, type)) as T;
        }
    }

    public class AssetBundleLoadManifestOperation : AssetBundleLoadAssetOperationFull
    {
        public AssetBundleLoadManifestOperation(string bundleName) : base(bundleName, "AssetBundleManifest", typeof(UnityEngine.Object)) { }
    }

    /// <summary>Lives on the "AssetBundleManager" object that Initialize makes.</summary>
    public class AssetBundleManager : MonoBehaviour
    {
        public static string BaseDownloadingURL { get; set; } = "";
        public static bool manifestLoaded;

        public static void SetSourceAssetBundleURL(string absolutePath)
        {
            if (!absolutePath.EndsWith("/")) absolutePath += "/";
            BaseDownloadingURL = absolutePath + "AssetBundles/" + Application.platform + "/";
        }

        public static AssetBundleLoadManifestOperation Initialize()
        {
            if (FindObjectOfType<AssetBundleManager>() == null)
            {
                var go = new GameObject("AssetBundleManager", typeof(AssetBundleManager));
                DontDestroyOnLoad(go);
            }
            // Marks the manifest as loaded at once and downloads nothing, unlike the sample, which
            // fetches the manifest bundle from BaseDownloadingURL.
            manifestLoaded = true;
            return new AssetBundleLoadManifestOperation(Application.platform.ToString());
        }

        public static AssetBundleLoadAssetOperation LoadAssetAsync(string assetBundleName, string assetName, Type type)
        {
            return new AssetBundleLoadAssetOperationFull(assetBundleName, assetName, type);
        }
    }
}

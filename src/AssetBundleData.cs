/*
 * Names one asset by its bundle name and its asset name within that bundle.
 */
using UnityEngine;

[System.Serializable]
public struct AssetBundleData {
	public string assetBundleName;
	public string assetName;
}

/*
 * Two game identifiers, StormOfArrows as 0 and LostJungle as 1, by declaration order.
 */
using UnityEngine;

public enum AssetBundleGameName {
	StormOfArrows,
	LostJungle
}

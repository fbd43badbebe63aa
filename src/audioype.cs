/*
 * Two audio kinds, fl as 0 and ml as 1, by declaration order.
 */
using UnityEngine;

public enum audioype {
	//背景音效
	fl,
	//二级界面音效
	ml
}

/*
 * Main menu, more-apps screen and four games, numbered 0 to 5 in declaration order.
 */
using UnityEngine;

public enum LanguageGameName {
	MainMenu,
	MoreApp,
	Hunter,
	Dragon,
	DeadAwakeAndCutRope,
	StormOfArrows
}

/*
 * Serializable entry pairing a keyType string with a UITextDamage prefab and pool size.
 */
using UnityEngine;

namespace Norritec.UltimateTextDamage
{
	[System.Serializable]
	public class TextDamageType
	{
		public string keyType;
		public UITextDamage prefab;
		public int poolCount=20;
	}
}

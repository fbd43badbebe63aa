/*
 * Holds a title, multiline description and media player for a demo.
 */
using System;
using UnityEngine;

namespace RenderHeads.Media.AVProVideo.Demos
{
	public class DemoInfo : MonoBehaviour
	{
		public String _title;

		[Multiline]
		public String _description;
	    public MediaPlayer _media;
	}
}

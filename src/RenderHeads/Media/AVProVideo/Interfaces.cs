/*
 * A player must supply Update and Render. A producer exposes its texture, a texture frame count
 * and whether the image needs a vertical flip.
 */
using UnityEngine;

namespace RenderHeads.Media.AVProVideo
{
	public interface IMediaPlayer
	{
		void Update();
		void Render();
	}

	public interface IMediaProducer
	{
		Texture GetTexture();
		int GetTextureFrameCount();
		bool RequiresVerticalFlip();
	}
}

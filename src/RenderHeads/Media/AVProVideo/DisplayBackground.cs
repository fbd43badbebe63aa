/*
 * Draws nothing unless both the material and the texture are set, and because of ExecuteInEditMode
 * it also draws in the editor.
 */
using UnityEngine;

namespace RenderHeads.Media.AVProVideo
{
    // Displays a Texture in the background by using 
    // the GL library to draw a quad at the very back
	[AddComponentMenu("AVPro Video/Display Background")]
	[ExecuteInEditMode]
	public class DisplayBackground : MonoBehaviour
	{
		public IMediaProducer _source;

		public Texture2D _texture;
		public Material _material;

		private void OnRenderObject()
		{
			if (_material == null || _texture == null)
			{
				return;
			}

			// Holds the UV minimum in x,y and the maximum in z,w, so the full texture is mapped
			// once.
			Vector4 features = new Vector4(0f, 0f, 1f, 1f);

			_material.SetPass(0);

			GL.PushMatrix();
			// The orthographic matrix spans 0 to 1, so the four corners fill the viewport.
			GL.LoadOrtho();
			GL.Begin(GL.QUADS);
			GL.TexCoord2(features.x, features.y);
			GL.Vertex3(0.0f, 0.0f, 0.1f);
			GL.TexCoord2(features.z, features.y);
			GL.Vertex3(1.0f, 0.0f, 0.1f);
			GL.TexCoord2(features.z, features.w);
			GL.Vertex3(1.0f, 1.0f, 0.1f);
			GL.TexCoord2(features.x, features.w);
			GL.Vertex3(0.0f, 1.0f, 0.1f);
			GL.End();
			// Restores the matrices pushed above so later rendering is unaffected.
			GL.PopMatrix();
		}
	}
}

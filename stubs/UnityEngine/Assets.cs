// Stand-in for Unity's asset types (UnityEngine): blank placeholders that keep the values set on them.
using System;

namespace UnityEngine
{
    public enum FilterMode { Point, Bilinear, Trilinear }

    public partial class Texture : Object
    {
        public int width = 2, height = 2;
        public FilterMode filterMode;
    }
    public partial class Texture2D : Texture
    {
        public Texture2D() { }
        /// <summary>
        /// Only the size is kept; unlike Unity's Texture2D, no pixel memory is allocated.
        /// </summary>
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }
    public partial class Sprite : Object
    {
        public Rect rect = new Rect(0, 0, 2, 2);
        public float pixelsPerUnit = 100f;
    }
    public partial class AudioClip : Object
    {
        public float length = 1f;
    }
    public partial class AnimationClip : Object
    {
        public float length = 1f;
        public WrapMode wrapMode;
    }
    public partial class RuntimeAnimatorController : Object { }
}

// Stand-in for Unity's asset types (UnityEngine): blank placeholders that keep the values set on them.
using System;

namespace UnityEngine
{
    public enum FilterMode { Point, Bilinear, Trilinear }
    public enum TextureWrapMode { Repeat, Clamp, Mirror }

    public partial class Texture : Object
    {
        public int width = 2, height = 2;
        public FilterMode filterMode;
    }
    public partial class Texture2D : Texture
    {
        public Texture2D() { }
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public static Texture2D whiteTexture { get { return new Texture2D(4, 4) { name = "white" }; } }
    }
    public partial class Sprite : Object
    {
        public Texture2D texture = new Texture2D();
        public Rect rect = new Rect(0, 0, 2, 2);
        public float pixelsPerUnit = 100f;
    }
    public partial class Font : Object { public Font() { } }
    public partial class Mesh : Object
    {
        public Bounds bounds;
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
    public partial class PhysicMaterial : Object { }
}

// Stands in for the Unity engine: asset types (Sprite, textures, audio clips, fonts, text assets,
// ScriptableObject) and the curve/gradient value types. Assets hold no pixels or samples.
using System;
using System.Text;

namespace UnityEngine
{
    public enum FilterMode { Point, Bilinear, Trilinear }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
    }

    public class Texture2D : Texture
    {
        /// <summary>
        /// Unity's Texture2D(width, height) constructor is public; here only stub code can make a
        /// texture.
        /// </summary>
        internal Texture2D(int width, int height) { this.width = width; this.height = height; }
        internal Texture2D() : this(0, 0) { }

        // Reads the pixel size from PNG or JPEG bytes; other bytes give an 8x8 blank.
        internal static Texture2D FromBytes(byte[] b)
        {
            int w = 8, h = 8;
            if (b != null && b.Length > 24 && b[0] == 0x89 && b[1] == (byte)'P')
            { w = b[16] << 24 | b[17] << 16 | b[18] << 8 | b[19]; h = b[20] << 24 | b[21] << 16 | b[22] << 8 | b[23]; }
            else if (b != null && b.Length > 4 && b[0] == 0xFF && b[1] == 0xD8)
                for (int i = 2; i + 9 < b.Length && b[i] == 0xFF; i += 2 + (b[i + 2] << 8 | b[i + 3]))
                    if (b[i + 1] >= 0xC0 && b[i + 1] <= 0xC3) { h = b[i + 5] << 8 | b[i + 6]; w = b[i + 7] << 8 | b[i + 8]; break; }
            return new Texture2D(w, h);
        }
    }

    public class Sprite : Object
    {
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return Create(texture, rect, pivot, 100f); }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            // Rect, pivot and pixelsPerUnit are ignored and the sprite only takes the texture's
            // name, where Unity cuts the sprite from that region of the texture.
            return new Sprite { name = texture != null ? texture.name : "" };
        }
    }

    public class Material : Object { public Texture mainTexture { get; set; } = new Texture2D(); }
    public class Font : Object { public Material material { get; set; } = new Material(); }
    public class AudioClip : Object { }

    public class TextAsset : Object
    {
        readonly string text;
        public TextAsset(byte[] bytes) { text = Encoding.UTF8.GetString(bytes); }
        public override string ToString() { return text; }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T), 0); }
        internal static ScriptableObject CreateInstance(Type type, int depth)
        {
            var so = (ScriptableObject)Activator.CreateInstance(type, true);
            so.name = type.Name;
            Placeholders.Fill(so, depth);
            return so;
        }
    }

    public struct Keyframe
    {
        public float time, value;
        public Keyframe(float time, float value) { this.time = time; this.value = value; }
    }

    // Linear between keys, clamped outside them. A blank (scene placeholder) curve runs 0..1 linearly.
    public class AnimationCurve
    {
        readonly Keyframe[] keys;
        public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }
        internal static AnimationCurve Blank() { return new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 1f)); }
        /// <summary>
        /// Unity shapes the curve between keys with each key's tangents; this stub only
        /// interpolates in straight lines.
        /// </summary>
        public float Evaluate(float time)
        {
            if (keys == null || keys.Length == 0) return 0f;
            if (time <= keys[0].time) return keys[0].value;
            for (int i = 1; i < keys.Length; i++)
                if (time <= keys[i].time)
                {
                    var a = keys[i - 1]; var b = keys[i];
                    return b.time > a.time ? a.value + (b.value - a.value) * (time - a.time) / (b.time - a.time) : b.value;
                }
            return keys[keys.Length - 1].value;
        }
    }

    public class Gradient { }
}

// Stand-in for Unity's asset types: Resources, TextAsset, Texture, Texture2D, Sprite, AudioClip, Material, Shader (engine not available here).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using StbImageSharp;
using StbImageWriteSharp;

namespace UnityEngine
{
    // Registered resources first (EngineHost.RegisterResource), then files under Assets/Resources:
    // .png -> Texture2D or Sprite, .wav -> AudioClip, .json/.txt -> TextAsset. Missing: null.
    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
        static readonly string[] extensions = { ".png", ".wav", ".json", ".txt" };

        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
        public static Object Load(string path, Type type)
        {
            Object registered = EngineHost.Resource(path);
            if (registered != null) return Fit(registered, type);
            string file = extensions.Select(e => Path.Combine(Application.dataPath, "Resources", path + e)).FirstOrDefault(File.Exists);
            return file == null ? null : Fit(FromFile(file, type), type);
        }

        static Object Fit(Object asset, Type type)
        {
            if (asset == null || type.IsInstanceOfType(asset)) return asset;
            if (asset is GameObject go && typeof(Component).IsAssignableFrom(type)) return go.GetComponent(type);
            return null;
        }

        static Object FromFile(string file, Type type)
        {
            string key = file + "|" + (type == typeof(Sprite) ? "sprite" : "");
            if (loaded.TryGetValue(key, out Object o) && o != null) return o;
            string name = Path.GetFileNameWithoutExtension(file);
            switch (Path.GetExtension(file))
            {
                case ".png":
                    var tex = new Texture2D(2, 2) { name = name };
                    tex.LoadImage(File.ReadAllBytes(file));
                    o = type == typeof(Sprite) ? Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f)) : tex;
                    break;
                case ".wav": o = AudioClip.FromWav(name, File.ReadAllBytes(file)); break;
                default: o = new TextAsset(File.ReadAllText(file)); break;
            }
            o.name = name;
            loaded[key] = o;
            return o;
        }

        // The files of a folder (callers load pictures; no prefab is registered under one).
        public static T[] LoadAll<T>(string path) where T : Object
        {
            string dir = Path.Combine(Application.dataPath, "Resources", path);
            if (!Directory.Exists(dir)) return new T[0];
            return Directory.GetFiles(dir, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal)
                .Where(f => extensions.Contains(Path.GetExtension(f))).Select(f => Fit(FromFile(f, typeof(T)), typeof(T)))
                .OfType<T>().ToArray();
        }

        /// <summary>
        /// Frees nothing and returns an operation at once, whereas Unity unloads assets that are no
        /// longer referenced.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
    }

    public class UnityException : Exception
    {
        public UnityException(string message) : base(message) { }
    }

    public class TextAsset : Object
    {
        internal TextAsset(string text) { this.text = text; }
        public string text { get; }
        public override string ToString() { return text; }
    }

    public abstract class Texture : Object
    {
    }

    // Pixels are kept bottom row first, as Unity does.
    public class Texture2D : Texture
    {
        Color32[] pixels;
        int w, h;

        public Texture2D(int width, int height)
        {
            w = width; h = height;
            pixels = new Color32[w * h];
        }

        public int width { get { return w; } }
        public int height { get { return h; } }

        /// <summary>
        /// Out-of-range coordinates are always clamped to the edge, whereas Unity clamps or repeats
        /// them by the texture's wrap mode.
        /// </summary>
        public Color GetPixel(int x, int y) { return pixels[Mathf.Clamp(y, 0, h - 1) * w + Mathf.Clamp(x, 0, w - 1)]; }
        public Color[] GetPixels() { return pixels.Select(p => (Color)p).ToArray(); }
        public Color32[] GetPixels32() { return (Color32[])pixels.Clone(); }
        public void SetPixels(Color[] colors) { CheckSize(colors.Length); pixels = colors.Select(c => (Color32)c).ToArray(); }
        public void SetPixels32(Color32[] colors) { CheckSize(colors.Length); pixels = (Color32[])colors.Clone(); }
        void CheckSize(int n) { if (n != w * h) throw new UnityException("Texture2D.SetPixels: size of data to be filled was " + (n > w * h ? "larger" : "smaller") + " than the size of the texture"); }
        /// <summary>
        /// An empty body: Unity uploads the pixels to the GPU here, while this stub only keeps them
        /// in its array.
        /// </summary>
        public void Apply() { }

        public bool LoadImage(byte[] data)
        {
            ImageResult img;
            try { img = ImageResult.FromMemory(data, StbImageSharp.ColorComponents.RedGreenBlueAlpha); }
            catch (Exception) { return false; }
            w = img.Width; h = img.Height;
            pixels = new Color32[w * h];
            for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++)
                {
                    int s = ((h - 1 - y) * w + x) * 4;
                    pixels[y * w + x] = new Color32(img.Data[s], img.Data[s + 1], img.Data[s + 2], img.Data[s + 3]);
                }
            return true;
        }

        public byte[] EncodeToPNG()
        {
            var data = new byte[w * h * 4];
            for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++)
                {
                    Color32 p = pixels[y * w + x];
                    int d = ((h - 1 - y) * w + x) * 4;
                    data[d] = p.r; data[d + 1] = p.g; data[d + 2] = p.b; data[d + 3] = p.a;
                }
            using (var ms = new MemoryStream())
            {
                new ImageWriter().WritePng(data, w, h, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, ms);
                return ms.ToArray();
            }
        }
    }

    // 100 pixels per unit. Callers read only the size of the bounds: they are centred here
    // whatever the pivot.
    public sealed class Sprite : Object
    {
        Vector2 size;
        public Bounds bounds { get { return new Bounds(Vector3.zero, size); } }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { size = rect.size / 100f, name = texture != null ? texture.name : "" };
        }
    }

    public sealed class AudioClip : Object
    {
        public int samples { get; private set; }
        public int frequency { get; private set; } = 44100;
        public float length { get { return frequency == 0 ? 0f : (float)samples / frequency; } }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            // Channels and stream are ignored, unlike Unity, whose clip keeps its channel count.
            return new AudioClip { name = name, samples = lengthSamples, frequency = frequency };
        }

        // Only the header matters here: the length of the sound.
        internal static AudioClip FromWav(string name, byte[] wav)
        {
            // Unlike a Unity clip, no samples are kept and only their count is derived: e.g. 2
            // channels of 16 bits make 4-byte frames, so 176400 data bytes give 44100 samples,
            // which is 1 second at 44100 Hz.
            int channels = 1, rate = 44100, bits = 16, dataSize = 0;
            for (int i = 12; i + 8 <= wav.Length;)
            {
                string id = Encoding.ASCII.GetString(wav, i, 4);
                int size = BitConverter.ToInt32(wav, i + 4);
                if (id == "fmt ")
                {
                    channels = BitConverter.ToInt16(wav, i + 10);
                    rate = BitConverter.ToInt32(wav, i + 12);
                    bits = BitConverter.ToInt16(wav, i + 22);
                }
                else if (id == "data") { dataSize = Math.Min(size, wav.Length - i - 8); break; }
                i += 8 + size + (size & 1);
            }
            int frame = Math.Max(1, channels * bits / 8);
            return Create(name, dataSize / frame, channels, rate, false);
        }
    }

    public sealed class Shader : Object
    {
        /// <summary>
        /// Always returns a new shader, even for an unknown name, where Unity returns null.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    // Nothing is drawn: callers only set a material or take it away.
    public class Material : Object
    {
        public Material(Shader shader) { }
    }
}

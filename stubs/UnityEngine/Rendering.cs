// Stand-in for Unity's rendering, animation, physics and audio state: it keeps what the code sets and reads, and renders nothing.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
    public class Material : Object
    {
        [SerializeField] List<string> shaderProperties = new List<string>();
        Dictionary<string, float> floats = new Dictionary<string, float>();
        Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();

        public Material(params string[] properties) { shaderProperties.AddRange(properties); }

        /// <summary>Plain form in a prefab or .mat text: the shader's property names, comma separated.</summary>
        public static Material FromText(string text) { return new Material(text.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)); }

        public bool HasProperty(string name) { return shaderProperties.Contains(name); }
        public void SetFloat(string name, float value) { floats[name] = value; }
        public float GetFloat(string name) { return floats.TryGetValue(name, out var v) ? v : 0f; }
        public void SetVector(string name, Vector4 value) { vectors[name] = value; }
        public Vector4 GetVector(string name) { return vectors.TryGetValue(name, out var v) ? v : default(Vector4); }

        internal override void OnCloned()
        {
            shaderProperties = new List<string>(shaderProperties);
            floats = new Dictionary<string, float>(floats);
            vectors = new Dictionary<string, Vector4>(vectors);
        }
    }

    public class Renderer : Component
    {
        public Material sharedMaterial;
        bool instanced;
        public string sortingLayerName = "Default";
        public int sortingOrder;

        /// <summary>Reading it gives this renderer its own copy of the shared material.</summary>
        public Material material
        {
            get
            {
                if (!instanced) { sharedMaterial = sharedMaterial == null ? new Material() : Instantiate(sharedMaterial); instanced = true; }
                return sharedMaterial;
            }
            set { sharedMaterial = value; instanced = true; }
        }
    }

    public class Camera : Behaviour
    {
        /// <summary>UI camera model: one world unit is one screen pixel, looking straight at the canvas.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position) { return position; }
        public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
    }

    public class Canvas : Behaviour
    {
        public int sortingOrder;
        public string sortingLayerName = "Default";
        public bool overrideSorting;
    }

    public class AnimationClip : Object
    {
        public static AnimationClip FromText(string text) { return new AnimationClip { name = text }; }
    }

    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips = new AnimationClip[0];
        /// <summary>Plain form: the clip names, comma separated.</summary>
        public static RuntimeAnimatorController FromText(string text)
        {
            return new RuntimeAnimatorController
            {
                name = "Controller",
                animationClips = text.Split(',').Select(AnimationClip.FromText).ToArray()
            };
        }
    }

    public struct AnimatorStateInfo
    {
        internal string stateName;
        public bool IsName(string name) { return stateName == name; }
    }

    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController;
        string state;
        /// <summary>
        /// Keeps one state for every layer and ignores layer and normalizedTime. Unity plays the
        /// state on the given layer from the given time. IsName here matches only the exact string
        /// passed to Play, while Unity's also accepts the layer-qualified state name.
        /// </summary>
        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity) { state = stateName; }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { stateName = state }; }
    }

    public class Animation : Behaviour
    {
        public AnimationClip clip;
        string playing;
        /// <summary>
        /// Always returns true and stays playing until another name is played. Unity returns false
        /// for a name with no clip, and stops playing when a non-looping clip ends.
        /// </summary>
        public bool Play(string animation) { playing = animation; return true; }
        public bool IsPlaying(string name) { return playing == name; }
    }

    public class ParticleSystem : Component
    {
        bool playing;
        /// <summary>
        /// Once Play is called this stays true. Unity's turns false when a non-looping system has
        /// finished and its particles are gone.
        /// </summary>
        public bool isPlaying { get { return playing; } }
        public void Play() { playing = true; }
    }

    public enum TextureFormat { RGB24 = 3, RGBA32 = 4, ASTC_RGBA_4x4 = 54 }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public class Texture2D : Texture
    {
        Color[] pixels;
        public TextureFormat format;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) : this(width, height, textureFormat, mipChain, false) { }
        /// <summary>
        /// mipChain and linear are ignored, and format is only stored. Unity builds the mip levels,
        /// and linear decides how it samples the colours.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain, bool linear)
        {
            format = textureFormat;
            Resize(width, height);
        }

        void Resize(int w, int h) { width = w; height = h; pixels = new Color[Math.Max(0, w * h)]; }

        /// <summary>Takes the image's size from its PNG or JPEG header; the pixels stay blank.</summary>
        public bool LoadImage(byte[] data)
        {
            if (data == null || data.Length < 24) return false;
            if (data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
            {
                Resize(BigEndian(data, 16, 4), BigEndian(data, 20, 4));
                return true;
            }
            if (data[0] == 0xFF && data[1] == 0xD8)
            {
                for (int i = 2; i + 8 < data.Length;)
                {
                    if (data[i] != 0xFF) return false;
                    byte marker = data[i + 1];
                    if (marker >= 0xC0 && marker <= 0xC3)
                    {
                        Resize(BigEndian(data, i + 7, 2), BigEndian(data, i + 5, 2));
                        return true;
                    }
                    i += 2 + BigEndian(data, i + 2, 2);
                }
            }
            return false;
        }

        static int BigEndian(byte[] d, int offset, int count)
        {
            int v = 0;
            for (int i = 0; i < count; i++) v = v << 8 | d[offset + i];
            return v;
        }

        /// <summary>Unity uploads the pixels to the GPU here; the stand-in has no GPU, and reads its pixels where they are.</summary>
        public void Apply() { }

        /// <summary>Reads the screen into the texture; the stand-in renders nothing, so the screen is blank.</summary>
        public void ReadPixels(Rect source, int destX, int destY)
        {
            for (int y = 0; y < (int)source.height && y + destY < height; y++)
                for (int x = 0; x < (int)source.width && x + destX < width; x++)
                    pixels[(y + destY) * width + x + destX] = Color.clear;
        }

        /// <summary>A real PNG (8-bit RGBA) of the texture's pixels.</summary>
        public byte[] EncodeToPNG()
        {
            var raw = new MemoryStream();
            for (int y = height - 1; y >= 0; y--)
            {
                raw.WriteByte(0);
                for (int x = 0; x < width; x++)
                {
                    var c = pixels[y * width + x];
                    raw.WriteByte((byte)(c.r * 255)); raw.WriteByte((byte)(c.g * 255));
                    raw.WriteByte((byte)(c.b * 255)); raw.WriteByte((byte)(c.a * 255));
                }
            }
            var z = new MemoryStream();
            using (var zs = new ZLibStream(z, CompressionLevel.Optimal, true)) raw.WriteTo(zs);
            var png = new MemoryStream();
            png.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A });
            var ihdr = new byte[13];
            WriteBig(ihdr, 0, width); WriteBig(ihdr, 4, height);
            ihdr[8] = 8; ihdr[9] = 6;
            Chunk(png, "IHDR", ihdr);
            Chunk(png, "IDAT", z.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        static void WriteBig(byte[] d, int o, int v) { d[o] = (byte)(v >> 24); d[o + 1] = (byte)(v >> 16); d[o + 2] = (byte)(v >> 8); d[o + 3] = (byte)v; }

        static void Chunk(Stream s, string type, byte[] data)
        {
            var head = new byte[8];
            WriteBig(head, 0, data.Length);
            for (int i = 0; i < 4; i++) head[4 + i] = (byte)type[i];
            s.Write(head, 0, 8);
            s.Write(data, 0, data.Length);
            uint crc = 0xFFFFFFFF;
            foreach (var b in head.Skip(4).Concat(data))
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            }
            var tail = new byte[4];
            WriteBig(tail, 0, (int)~crc);
            s.Write(tail, 0, 4);
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture;
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;
    }

    /// <summary>
    /// Carries no contact data, unlike Unity's Collision, which gives the other collider, contact
    /// points and relative velocity.
    /// </summary>
    public class Collision { }

    public struct RaycastHit
    {
        /// <summary>
        /// Only collider and distance are filled; Unity's hit also gives point, normal and more.
        /// </summary>
        public Collider collider { get; internal set; }
        public float distance { get; internal set; }
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, float.PositiveInfinity); }

        /// <summary>Nearest hit against the active BoxColliders, each an axis-aligned box from its position and lossyScale.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default(RaycastHit);
            float best = maxDistance;
            bool hit = false;
            // Only BoxColliders are tested, and their rotation is ignored. Unity tests every
            // collider type, turns boxes with the transform and by default skips colliders on the
            // Ignore Raycast layer.
            foreach (var box in EngineLoop.AllComponents().OfType<BoxCollider>())
            {
                if (!box.enabled || !box.gameObject.activeInHierarchy) continue;
                Vector3 c = box.transform.TransformPoint(box.center);
                Vector3 half = Vector3.Scale(box.transform.lossyScale, box.size) * 0.5f;
                if (Slab(ray, c - half, c + half, out float t) && t <= best)
                {
                    best = t; hit = true;
                    hitInfo = new RaycastHit { collider = box, distance = t };
                }
            }
            return hit;
        }

        static bool Slab(Ray r, Vector3 min, Vector3 max, out float tHit)
        {
            // tmin starts at 0, so a ray that starts inside a box hits it at distance 0. Unity's
            // Physics.Raycast does not report colliders that contain the ray's origin.
            float tmin = 0, tmax = float.PositiveInfinity;
            float[] o = { r.origin.x, r.origin.y, r.origin.z }, d = { r.direction.x, r.direction.y, r.direction.z };
            float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-8f) { if (o[i] < lo[i] || o[i] > hi[i]) { tHit = 0; return false; } continue; }
                float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                tmin = Math.Max(tmin, Math.Min(t1, t2));
                tmax = Math.Min(tmax, Math.Max(t1, t2));
            }
            tHit = tmin;
            return tmin <= tmax;
        }
    }

    public class AudioClip : Object
    {
        public float length;

        /// <summary>An AudioClip from WAV bytes: the length comes from the header's byte rate and data size.</summary>
        public static AudioClip FromWav(string name, byte[] wav)
        {
            int byteRate = BitConverter.ToInt32(wav, 28);
            int dataSize = 0;
            for (int i = 12; i + 8 <= wav.Length; i += 8 + BitConverter.ToInt32(wav, i + 4))
                if (wav[i] == 'd' && wav[i + 1] == 'a' && wav[i + 2] == 't' && wav[i + 3] == 'a') { dataSize = BitConverter.ToInt32(wav, i + 4); break; }
            return new AudioClip { name = name, length = byteRate > 0 ? (float)dataSize / byteRate : 0 };
        }
    }

    /// <summary>Plays nothing: it keeps clip, volume, loop and mute, and is playing until stopped, paused or the clip's length has passed.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;
        public bool mute;
        bool playing;
        float startTime, pausedAt = -1;

        public bool isPlaying
        {
            get
            {
                if (!playing || pausedAt >= 0 || clip == null) return false;
                if (Time.time < startTime) return false;
                return loop || Time.time - startTime < clip.length;
            }
        }
        public void Play() { playing = true; pausedAt = -1; startTime = Time.time; }
        public void PlayDelayed(float delay) { Play(); startTime = Time.time + delay; }
        public void Stop() { playing = false; pausedAt = -1; }
        public void Pause() { if (playing && pausedAt < 0) pausedAt = Time.time; }
        public void UnPause() { if (pausedAt >= 0) { startTime += Time.time - pausedAt; pausedAt = -1; } }
    }
}

namespace UnityEngine.Rendering
{
    public class SortingGroup : Behaviour
    {
        public string sortingLayerName = "Default";
        public int sortingOrder;
    }
}

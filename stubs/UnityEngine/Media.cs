// Stand-in for Unity's media and assets (UnityEngine): sounds, animators, particles, renderers,
// sprites, textures and materials are named objects with no pixels that log what they are told;
// Resources.Load reads the Resources folder, WWW really fetches, JsonUtility fills public fields.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float pitch = 1f;
        public float volume = 1f;
        public bool isPlaying { get; private set; }

        string Named(AudioClip c) { return c ? c.name : name; }

        public void Play()
        {
            // isPlaying stays true until Stop is called, whereas Unity clears it once the clip
            // finishes; nothing here plays or times the clip.
            isPlaying = true;
            Debug.Log("Sound: " + Named(clip));
        }

        public void PlayDelayed(float delay)
        {
            Engine.Later(delay, Play);
        }

        public void PlayOneShot(AudioClip c, float volumeScale = 1f) { Debug.Log("Sound: " + Named(c)); }

        public void Stop()
        {
            if (isPlaying) Debug.Log("Sound stopped: " + Named(clip));
            isPlaying = false;
        }
    }

    public class Animator : Behaviour
    {
        public float speed = 1f;
        public List<string> triggers = new List<string>();
        Dictionary<string, int> integers = new Dictionary<string, int>();

        public void SetTrigger(string name)
        {
            triggers.Add(name);
            Debug.Log("Animator " + this.name + ": " + name);
        }

        public void SetInteger(string name, int value) { integers[name] = value; }
        public int GetInteger(string name) { return integers.TryGetValue(name, out int v) ? v : 0; }
    }

    public class Animation : Behaviour
    {
        public string lastPlayed;

        public bool Play(string animation)
        {
            lastPlayed = animation;
            Debug.Log("Animation " + name + ": " + animation);
            // Returns true even for an animation name that does not exist, where Unity returns
            // false.
            return true;
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Debug.Log("Particles " + name + ": play");
        }

        public void Stop() { isPlaying = false; }
    }

    public class Material : Object
    {
        Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public Material(string name) { this.name = name; }
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public void SetColor(string property, Color value) { colors[property] = value; }
        public Color GetColor(string property) { return colors.TryGetValue(property, out Color c) ? c : Color.white; }
    }

    public class Renderer : Behaviour
    {
        public Material material;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }

        /// <summary>Reads a PNG's size from its header; anything else is Unity's 8 x 8 placeholder.</summary>
        internal static Texture2D FromBytes(string name, byte[] data)
        {
            bool png = data != null && data.Length >= 24 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G';
            Texture2D t = png ? new Texture2D(Big(data, 16), Big(data, 20)) : new Texture2D(8, 8);
            t.name = name;
            return t;
        }

        static int Big(byte[] d, int i) { return d[i] << 24 | d[i + 1] << 16 | d[i + 2] << 8 | d[i + 3]; }
    }

    public class Sprite : Object
    {
        public Texture2D texture;

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            // The rect and pivot are ignored, and the sprite takes the texture's name, unlike
            // Unity, which uses both.
            return new Sprite { texture = texture, name = texture.name };
        }
    }

    public static class Resources
    {
        public static Object Load(string path)
        {
            string full = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            string dir = Path.GetDirectoryName(full);
            if (!Directory.Exists(dir)) return null;
            string file = Directory.GetFiles(dir, Path.GetFileName(full) + ".*").FirstOrDefault();
            if (file == null) return null;
            if (file.EndsWith(".mat")) return new Material(Path.GetFileNameWithoutExtension(file));
            // Any file found that is not .mat comes back as a Texture2D, which Unity would load as
            // another asset type.
            return Texture2D.FromBytes(Path.GetFileNameWithoutExtension(file), File.ReadAllBytes(file));
        }
    }

    public class WWW
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly string url;
        readonly Task<byte[]> download;

        public WWW(string url)
        {
            this.url = url;
            download = url.StartsWith("file://") ? Task.Run(() => File.ReadAllBytes(new Uri(url).LocalPath)) : client.GetByteArrayAsync(url);
        }

        public bool isDone { get { return download.IsCompleted; } }
        public byte[] bytes { get { return download.IsCompletedSuccessfully ? download.Result : new byte[0]; } }
        public string text { get { return Encoding.UTF8.GetString(bytes); } }
        public Texture2D texture { get { return Texture2D.FromBytes(Path.GetFileNameWithoutExtension(url), bytes); } }

        internal bool Wait()
        {
            try { download.Wait(TimeSpan.FromSeconds(10)); } catch (AggregateException) { }
            return true;
        }
    }

    public static class JsonUtility
    {
        public static T FromJson<T>(string json)
        {
            // Private fields marked SerializeField stay unset here, unlike Unity's JsonUtility,
            // which fills them.
            return JsonSerializer.Deserialize<T>(json, new JsonSerializerOptions { IncludeFields = true });
        }
    }
}

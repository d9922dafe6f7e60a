// Stand-in for the Unity services the game's scripts call: Debug, Input, Screen, Application,
// SystemInfo, Social (UnityEngine.SocialPlatforms), PlayerPrefs, JsonUtility, WWW and WWWForm (handed
// in process to the save-server stand-in), Gizmos, SceneManager, Physics2D with its 2D colliders,
// and AudioSource (sounds are printed, not heard).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) => EngineHost.Print(message + "");
    }

    public static class Input
    {
        /// <summary>In screen pixels; the player sets it with its `mouse X Y` command.</summary>
        public static Vector3 mousePosition { get; internal set; }
        public static bool GetKeyDown(KeyCode key) => EngineHost.keysDown.Contains(key);
    }

    public static class Screen
    {
        public static int width { get; private set; }
        public static int height { get; private set; }
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public static class Application
    {
        /// <summary>The version of the program that runs the game (the player's project version).</summary>
        public static string version =>
            (Assembly.GetEntryAssembly()?.GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion ?? "").Split('+')[0];
        public static void Quit() => EngineHost.QuitRequested = true;
    }

    public static class SystemInfo
    {
        /// <summary>A hash of this machine's identity: the same on every run here.</summary>
        public static string deviceUniqueIdentifier
        {
            get
            {
                string machine = File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : "";
                byte[] hash = SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName + machine));
                return Convert.ToHexString(hash).ToLowerInvariant();
            }
        }
    }

    public static class Social
    {
        public static ILocalUser localUser => LocalUser.current;
    }

    /// <summary>The signed-in game-services user: nobody, since sign-in fails here (EasyMobile.cs).</summary>
    internal sealed class LocalUser : ILocalUser
    {
        internal static readonly LocalUser current = new LocalUser();
        public string userName { get; } = "";
        public string id { get; } = "";
    }

    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public static void SetString(string key, string value) => values[key] = value;
        public static string GetString(string key, string defaultValue) => values.TryGetValue(key, out string v) ? v : defaultValue;
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteAll() => values.Clear();

        /// <summary>Host side: the player reads the prefs from a file at start...</summary>
        public static void LoadFile(string path)
        {
            values.Clear();
            if (!File.Exists(path)) return;
            foreach (var pair in JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)))
                values[pair.Key] = pair.Value;
        }

        /// <summary>...and writes them back when it quits.</summary>
        public static void SaveFile(string path) => File.WriteAllText(path, JsonSerializer.Serialize(values));
    }

    public static class JsonUtility
    {
        /// <summary>Public and [SerializeField] fields of a [Serializable] object, arrays included.</summary>
        public static string ToJson(object obj)
        {
            var sb = new StringBuilder();
            Write(sb, obj);
            return sb.ToString();
        }

        private static void Write(StringBuilder sb, object value)
        {
            switch (value)
            {
                case string s: sb.Append(JsonSerializer.Serialize(s)); break;
                case bool b: sb.Append(b ? "true" : "false"); break;
                case float f: sb.Append(f.ToString("R", CultureInfo.InvariantCulture)); break;
                case double d: sb.Append(d.ToString("R", CultureInfo.InvariantCulture)); break;
                case Enum e: sb.Append(Convert.ToInt64(e).ToString(CultureInfo.InvariantCulture)); break;
                case IFormattable n: sb.Append(n.ToString(null, CultureInfo.InvariantCulture)); break;
                case Array a:
                    sb.Append('[');
                    for (int i = 0; i < a.Length; i++)
                    {
                        if (i > 0) sb.Append(',');
                        Write(sb, a.GetValue(i));
                    }
                    sb.Append(']');
                    break;
                default:
                    sb.Append('{');
                    bool first = true;
                    foreach (FieldInfo f in value.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    {
                        if (f.IsDefined(typeof(NonSerializedAttribute)) || !(f.IsPublic || f.IsDefined(typeof(SerializeField)))) continue;
                        if (!first) sb.Append(',');
                        first = false;
                        sb.Append(JsonSerializer.Serialize(f.Name)).Append(':');
                        object v = f.GetValue(value);
                        if (v == null) sb.Append(f.FieldType == typeof(string) ? "\"\"" : f.FieldType.IsArray ? "[]" : "{}");
                        else Write(sb, v);
                    }
                    sb.Append('}');
                    break;
            }
        }
    }

    public sealed class WWWForm
    {
        internal readonly Dictionary<string, string> fields = new Dictionary<string, string>();
        public void AddField(string fieldName, string value) => fields[fieldName] = value;
    }

    /// <summary>The request goes in process to the save-server stand-in; there is no network.</summary>
    public sealed class WWW
    {
        public WWW(string url, WWWForm form)
        {
            text = SaveServerStandIn.SaveServer.Post(url, form.fields);
            isDone = true;
        }
        public string text { get; }
        public bool isDone { get; }
    }

    /// <summary>Editor-only drawing: the player has no editor view, so nothing is drawn.</summary>
    public static class Gizmos
    {
        public static Color color { get; set; }
        public static void DrawCube(Vector3 center, Vector3 size) { }
        public static void DrawLine(Vector3 from, Vector3 to) { }
    }

    public class Collider2D : Behaviour
    {
        public Vector2 offset;
        internal virtual Vector2 BoxSize => new Vector2(0f, 0f);
    }

    public sealed class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);
        internal override Vector2 BoxSize => size;
    }

    public sealed class CapsuleCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(0.5f, 1f);
        internal override Vector2 BoxSize => size;
    }

    public static class Physics2D
    {
        /// <summary>Enabled colliders on active objects whose box (size around position + offset)
        /// overlaps the query box; the angle is not used.</summary>
        public static Collider2D[] OverlapBoxAll(Vector2 point, Vector2 size, float angle)
        {
            var hits = new List<Collider2D>();
            foreach (GameObject go in EngineHost.Live())
                foreach (Collider2D c in go.components.OfType<Collider2D>())
                {
                    Vector3 at = go.transform.position;
                    float cx = at.x + c.offset.x, cy = at.y + c.offset.y;
                    if (c.enabled && Math.Abs(cx - point.x) * 2 < c.BoxSize.x + size.x && Math.Abs(cy - point.y) * 2 < c.BoxSize.y + size.y)
                        hits.Add(c);
                }
            return hits.ToArray();
        }
    }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        [NonSerialized] private bool playing;

        public bool isPlaying => playing;
        public void Play()
        {
            playing = clip != null;
            if (playing) EngineHost.Print("♪ " + clip.name + (loop ? " (loop)" : ""));
        }
        public void Stop()
        {
            if (playing) EngineHost.Print("♪ " + clip.name + " stopped");
            playing = false;
        }
        public void PlayOneShot(AudioClip sound) => EngineHost.Print("♪ " + sound.name);
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        string userName { get; }
        string id { get; }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Loads at the end of the frame, by the builder the player registered.</summary>
        public static void LoadScene(string sceneName) => EngineHost.RequestScene(sceneName);
        public static void LoadScene(int sceneBuildIndex) => EngineHost.RequestScene(sceneBuildIndex);
    }
}

// Stand-in for the UnityEngine API that the game's scripts call: a plain object world with no
// rendering, physics or sound, driven frame by frame by Player (Player.cs), the host's side.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }
        public HideFlags hideFlags { get; set; }

        /// <summary>
        /// Destruction happens at once here: OnDestroy runs and the object compares equal to null
        /// immediately. Unity delays it until after the current Update loop.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj != null) obj.OnDestroy();
        }

        internal virtual void OnDestroy() { destroyed = true; }

        public static void DontDestroyOnLoad(Object target)
        {
            ((target as Component)?.gameObject ?? (GameObject)target).kept = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return GameObject.all.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<T>().FirstOrDefault();
        }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            if (ReferenceEquals(b, null)) return ReferenceEquals(a, null) || a.destroyed;
            if (ReferenceEquals(a, null)) return b.destroyed;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return ReferenceEquals(this, other); }
        public override int GetHashCode() { return base.GetHashCode(); }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            all.Add(this);
        }

        public static GameObject Find(string name)
        {
            return all.FirstOrDefault(g => g.activeSelf && g.name == name);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (!components.Any(required.type.IsInstanceOfType)) AddComponent(required.type);
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour) Player.Wake(behaviour);
            return component;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                if (value) Player.Wake(behaviour);
                else if (behaviour.awoken && behaviour.enabled) Player.Send(behaviour, "OnDisable");
            }
            if (!value) Player.routines.RemoveAll(r => r.owner.gameObject == this);
        }

        public void SendMessage(string methodName, object value = null)
        {
            var receivers = components.OfType<MonoBehaviour>().Where(b => Player.Method(b, methodName) != null).ToList();
            if (receivers.Count == 0) Player.Error("SendMessage " + methodName + " has no receiver!");
            foreach (var behaviour in receivers) Player.Send(behaviour, methodName, value);
        }

        internal override void OnDestroy()
        {
            base.OnDestroy();
            all.Remove(this);
            transform.destroyed = true;
            foreach (var component in components.ToList()) component.OnDestroy();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        internal override void OnDestroy()
        {
            base.OnDestroy();
            gameObject.components.Remove(this);
            Player.routines.RemoveAll(r => r.owner == this);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public static void print(object message) { Debug.Log(message); }

        public void StartCoroutine(string methodName)
        {
            StartCoroutine((IEnumerator)Player.Method(this, methodName).Invoke(this, null));
        }

        public void StartCoroutine(IEnumerator routine)
        {
            var running = new Player.Routine { owner = this, body = routine };
            Player.routines.Add(running);
            Player.Step(running);
        }
    }

    public sealed class Transform : Component
    {
        public Vector3 position { get; set; }
        /// <summary>
        /// This is the same as position because this stub has no parent transforms; in Unity the
        /// two differ under a parent.
        /// </summary>
        public Vector3 localPosition { get { return position; } set { position = value; } }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
        public Vector3 eulerAngles { get; set; }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public Vector3(float x, float y) : this(x, y, 0) { }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        /// <summary>
        /// Prints full float values, unlike Unity, which rounds each component to a fixed number of
        /// decimals.
        /// </summary>
        public override string ToString() { return string.Format("({0}, {1}, {2})", x, y, z); }
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
        public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp(t, 0, 1); }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public struct Bounds
    {
        public Vector3 min, max;
        public Bounds(Vector3 center, Vector3 size)
        {
            var half = new Vector3(size.x / 2, size.y / 2, size.z / 2);
            min = center - half;
            max = center + half;
        }
    }

    public enum KeyCode { None, Escape }
    public enum HideFlags { None, DontSave }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public readonly Type type;
        public RequireComponent(Type requiredComponent) { type = requiredComponent; }
    }

    // Set by the host: the pointer in screen pixels, the keys held, a press of the first button.
    public static class Input
    {
        public static Vector3 mousePosition;
        public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        public static bool mouseDown;
        internal static HashSet<KeyCode> before = new HashSet<KeyCode>();
        public static bool GetKeyDown(KeyCode key) { return held.Contains(key) && !before.Contains(key); }
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed 1280 by 720, where Unity reports the real window size.
        /// </summary>
        public static int width = 1280, height = 720;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message ?? "Null"); }
    }

    // Kept in memory for the run; Save has nothing more to write.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static string GetString(string key) { return values.TryGetValue(key, out var v) && v is string s ? s : ""; }
        public static int GetInt(string key) { return values.TryGetValue(key, out var v) && v is int i ? i : 0; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void Save() { }
        public static void DeleteAll() { values.Clear(); }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        public static void OpenURL(string url)
        {
            Player.Urls.Add(url);
            Console.WriteLine("OpenURL " + url);
        }

        public static void LoadLevel(string name)
        {
            if (Player.Build.Contains(name)) Player.pending = Player.Build.IndexOf(name);
            else Player.Error("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
        }

        public static void LoadLevel(int index)
        {
            if (index >= 0 && index < Player.Build.Count) Player.pending = index;
            else Player.Error("Scene with build index " + index + " couldn't be loaded");
        }
    }

    // An orthographic camera: orthographicSize is half the visible height in world units.
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        /// <summary>
        /// The first camera on any active object, without Unity's requirement of the MainCamera
        /// tag.
        /// </summary>
        public static Camera main { get { return FindObjectOfType<Camera>(); } }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float unit = 2 * orthographicSize / Screen.height;
            var eye = transform.position;
            return new Vector3(eye.x + (position.x - Screen.width / 2f) * unit, eye.y + (position.y - Screen.height / 2f) * unit, eye.z + position.z);
        }
    }

    public class Renderer : Component
    {
        public Bounds bounds;
        public int sortingOrder;
    }

    public class Collider : Behaviour { }
    public class BoxCollider : Collider { }

    public class ParticleSystem : Component
    {
        public bool isPlaying;
        public void Play() { isPlaying = true; }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;
        public float volume = 1;
        public void Play() { isPlaying = true; }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    // Fetches http(s) and file:// URLs; the fetch ends before the constructor returns, and a
    // coroutine that yields it resumes the next frame.
    public class WWW
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(20) };
        readonly byte[] bytes;
        public string text { get; }
        public string error { get; }

        public WWW(string url)
        {
            try
            {
                bytes = url.StartsWith("file:") ? File.ReadAllBytes(new Uri(url).LocalPath) : client.GetByteArrayAsync(url).GetAwaiter().GetResult();
                text = Encoding.UTF8.GetString(bytes);
            }
            catch (Exception e)
            {
                error = e.Message;
            }
        }

        public void LoadImageIntoTexture(Texture2D texture)
        {
            // Only width and height are read, and no pixels are loaded; Unity fills the texture
            // with the image.
            var info = bytes == null ? null : StbImageSharp.ImageInfo.FromStream(new MemoryStream(bytes));
            if (info == null) return;
            texture.width = info.Value.Width;
            texture.height = info.Value.Height;
        }
    }

    public class Texture2D : Object
    {
        public int width { get; internal set; }
        public int height { get; internal set; }
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            // The pivot is ignored here, unlike in Unity.
            return new Sprite { texture = texture, rect = rect };
        }
    }

    // Shaders exist only as the host makes them; Find looks among those.
    public class Shader : Object
    {
        static readonly List<Shader> made = new List<Shader>();
        public Shader(string name) { this.name = name; made.Add(this); }
        public static Shader Find(string name) { return made.LastOrDefault(s => s.name == name && s != null); }
    }

    public class Material : Object
    {
        /// <summary>
        /// The shader argument is ignored.
        /// </summary>
        public Material(Shader shader) { }
    }
}

namespace UnityEngine.SceneManagement { static class NamespaceOnly { } }
namespace UnityEngine.Advertisements { static class NamespaceOnly { } }

// Stand-in for Unity's runtime services: Time, Screen, Camera, Input, Application, PlayerPrefs,
// Resources and assets, Debug, SceneManager, yield instructions, Animator with clip events,
// AudioSource, renderers, 2D and 3D colliders and raycasts, WWW and GUI.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static int frameCount;
        public static float time { get { return (float)Engine.time; } }
        public static float unscaledTime { get { return (float)Engine.unscaledTime; } }
        /// <summary>
        /// The value is set by the engine's frame time, so it is read-only, unlike Unity, where
        /// fixedDeltaTime is a settable physics step that does not follow the frame time.
        /// </summary>
        public static float deltaTime { get { return Engine.FrameTime * timeScale; } }
        public static float unscaledDeltaTime { get { return Engine.FrameTime; } }
        public static float fixedDeltaTime { get { return Engine.FrameTime * timeScale; } }
    }

    public static class Screen
    {
        /// <summary>
        /// These are plain fields set to fixed values, unlike Unity, where they are read-only
        /// properties of the real display.
        /// </summary>
        public static int width = 1280, height = 720;
        public static float dpi = 160;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public bool orthographic = true;
        public float aspect { get { return (float)Screen.width / Screen.height; } }
        public int pixelWidth { get { return Screen.width; } }
        public int pixelHeight { get { return Screen.height; } }
        public static Camera main
        {
            get
            {
                var tagged = GameObject.FindGameObjectWithTag("MainCamera");
                return tagged != null ? tagged.GetComponent<Camera>() : Object.FindObjectOfType<Camera>();
            }
        }
        /// <summary>
        /// This always maps as an orthographic camera, whatever the orthographic flag says.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float unit = orthographicSize * 2f / Screen.height;
            var c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) * unit, c.y + (p.y - Screen.height / 2f) * unit, c.z + p.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            float unit = orthographicSize * 2f / Screen.height;
            var c = transform.position;
            return new Vector3((p.x - c.x) / unit + Screen.width / 2f, (p.y - c.y) / unit + Screen.height / 2f, p.z - c.z);
        }
        public Ray ScreenPointToRay(Vector3 p) { return new Ray(ScreenToWorldPoint(p), Vector3.forward); }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
        public int fingerId;
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> downNext = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        static bool pressNext, pressed, releaseNext, released, held;
        static int touchFrames;
        public static Vector3 mousePosition;
        public static Touch[] touches = new Touch[0];

        /// <summary>Presses a key for the next frame.</summary>
        public static void PressKey(KeyCode key) { downNext.Add(key); }
        /// <summary>Touches (and clicks) a screen point from the next frame on, until Release.</summary>
        public static void TouchScreen(Vector2 screen)
        {
            mousePosition = screen;
            pressNext = true;
            touches = new[] { new Touch { position = screen, phase = TouchPhase.Began } };
            touchFrames = 0;
        }
        public static void Release() { releaseNext = true; }

        internal static void BeginFrame()
        {
            down.Clear(); down.UnionWith(downNext); downNext.Clear();
            pressed = pressNext; pressNext = false;
            released = releaseNext; releaseNext = false;
            if (pressed) held = true;
            if (touches.Length > 0)
            {
                if (released) touches[0].phase = TouchPhase.Ended;
                else if (touchFrames++ > 0) touches[0].phase = TouchPhase.Moved;
            }
        }
        internal static void EndFrame()
        {
            if (released) { held = false; touches = new Touch[0]; }
        }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        /// <summary>
        /// A key counts as held only in the frame it was pressed, unlike Unity, where GetKey stays
        /// true for every frame the key is down.
        /// </summary>
        public static bool GetKey(KeyCode key) { return down.Contains(key); }
        /// <summary>
        /// Only "Jump", mapped to Space, is known here, and any other name gives false, unlike
        /// Unity, which reads the names from its input settings.
        /// </summary>
        public static bool GetButton(string name) { return name == "Jump" && down.Contains(KeyCode.Space); }
        public static bool GetMouseButtonDown(int b) { return b == 0 && pressed; }
        public static bool GetMouseButton(int b) { return b == 0 && held; }
        public static bool GetMouseButtonUp(int b) { return b == 0 && released; }
        public static int touchCount { get { return touches.Length; } }
        public static Touch GetTouch(int i) { return touches[i]; }
        public static bool anyKeyDown { get { return down.Count > 0 || pressed; } }
    }

    public enum KeyCode
    {
        None, Backspace, Tab, Return, Escape, Space, Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow, DownArrow, RightArrow, LeftArrow, Mouse0, Mouse1
    }

    public enum RuntimePlatform { WindowsEditor, OSXEditor, LinuxEditor, Android, IPhonePlayer, LinuxPlayer }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        /// <summary>
        /// This is always false here.
        /// </summary>
        public static bool isLoadingLevel { get { return false; } }
        public static bool isPlaying = true;
        /// <summary>
        /// Here the call only logs the URL and opens nothing.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
        /// <summary>
        /// Here the call only logs and does not end the program.
        /// </summary>
        public static void Quit() { Debug.Log("Application.Quit"); }
    }

    /// <summary>One JSON file whose path the start sets (in memory when none is set).</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values = new Dictionary<string, object>();
        static string file;

        public static void UseFile(string path)
        {
            file = path;
            values = new Dictionary<string, object>();
            if (path == null || !File.Exists(path)) return;
            foreach (var p in JsonDocument.Parse(File.ReadAllText(path)).RootElement.EnumerateObject())
                values[p.Name] = p.Value.ValueKind == JsonValueKind.String ? (object)p.Value.GetString()
                    : p.Value.TryGetInt32(out int i) ? (object)i : (object)p.Value.GetSingle();
        }
        /// <summary>
        /// Every Set writes the whole file at once, unlike Unity, which keeps changes in memory
        /// until Save or quit.
        /// </summary>
        static void Put(string key, object value) { values[key] = value; Save(); }
        public static void Save()
        {
            if (file != null) File.WriteAllText(file, JsonSerializer.Serialize(values));
        }
        public static void SetInt(string key, int value) { Put(key, value); }
        public static void SetString(string key, string value) { Put(key, value); }
        public static int GetInt(string key, int def = 0) { object v; return values.TryGetValue(key, out v) && v is int i ? i : def; }
        public static float GetFloat(string key, float def = 0) { object v; return values.TryGetValue(key, out v) && v is float f ? f : v is int n ? n : def; }
        public static string GetString(string key, string def = "") { object v; return values.TryGetValue(key, out v) && v is string s ? s : def; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
    }

    public class TextAsset : Object
    {
        public string text = "";
        public TextAsset() { }
        public TextAsset(string text) { this.text = text; }
        public override string ToString() { return text; }
    }
    public class Sprite : Object
    {
        public Rect rect = new Rect(0, 0, 100, 100);
        public Texture2D texture;
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture, rect = rect, name = texture.name }; }
    }
    public class Texture : Object { public int width = 100, height = 100; }
    public class Texture2D : Texture { }
    public class AudioClip : Object { public float length = 1f; }
    public class Material : Object
    {
        public Color color = Color.white;
        public Vector2 mainTextureScale = Vector2.one, mainTextureOffset;
    }
    public class Font : Object { }

    /// <summary>Text assets come from the files under Resources; prefabs from builders the start registers.</summary>
    public static class Resources
    {
        public static string Folder = Path.Combine(AppContext.BaseDirectory, "Resources");
        static readonly Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();
        static readonly Dictionary<string, GameObject> made = new Dictionary<string, GameObject>();

        public static void RegisterPrefab(string path, Func<GameObject> builder) { prefabs[path] = builder; made.Remove(path); }

        public static Object Load(string path)
        {
            GameObject go;
            if (made.TryGetValue(path, out go)) return go;
            Func<GameObject> b;
            if (prefabs.TryGetValue(path, out b)) return made[path] = b();
            var file = Directory.Exists(Folder) ? Directory.GetFiles(Folder, "*", SearchOption.AllDirectories)
                .FirstOrDefault(f => Path.ChangeExtension(Path.GetRelativePath(Folder, f), null).Replace('\\', '/') == path) : null;
            if (file != null) return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileNameWithoutExtension(file) };
            return null;
        }
        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) == typeof(Sprite) || typeof(T) == typeof(AudioClip) || typeof(T) == typeof(Texture2D))
                return (T)Activator.CreateInstance(typeof(T), true).With(path);
            return Load(path) as T;
        }
        static Object With(this object o, string path) { var obj = (Object)o; obj.name = Path.GetFileName(path); return obj; }
        /// <summary>
        /// This always gives an empty array, whatever is under the path.
        /// </summary>
        public static T[] LoadAll<T>(string path) where T : Object { return new T[0]; }
    }

    public static class Debug
    {
        public static Action<string> Output = Console.WriteLine;
        public static void Log(object message) { Output("" + message); }
        public static void LogWarning(object message) { Output("Warning: " + message); }
        /// <summary>
        /// Besides logging, each error is recorded in Engine.Errors.
        /// </summary>
        public static void LogError(object message) { Engine.Errors.Add("" + message); Output("Error: " + message); }
        public static void LogException(Exception e) { Engine.LogException(e); }
        /// <summary>
        /// Nothing is drawn here.
        /// </summary>
        public static void DrawLine(Vector3 a, Vector3 b, Color c) { }
    }

    public class YieldInstruction { }
    public class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
    public class WaitForEndOfFrame : YieldInstruction { }
    public class WaitForFixedUpdate : YieldInstruction { }
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }
    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        public float waitTime;
        double until;
        public WaitForSecondsRealtime(float time) { waitTime = time; until = Engine.unscaledTime + time; }
        public override bool keepWaiting { get { return Engine.unscaledTime < until - 1e-6; } }
    }
    public class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting { get { return !predicate(); } }
    }
    public class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitWhile(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting { get { return predicate(); } }
    }
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone;
        public bool allowSceneActivation = true;
        public float progress { get { return isDone ? 1f : 0.9f; } }
    }

    /// <summary>
    /// Animation clip events as the missing Unity assets would hold them: the start registers a clip's
    /// length and the functions it calls at its times; Play and SetTrigger then fire them.
    /// </summary>
    public struct Keyframe
    {
        public float time, value;
        public Keyframe(float time, float value) { this.time = time; this.value = value; }
    }

    /// <summary>Linear between its keys, held at the ends.</summary>
    public class AnimationCurve
    {
        readonly List<Keyframe> keys;
        public AnimationCurve(params Keyframe[] keys) { this.keys = keys.OrderBy(k => k.time).ToList(); }
        public void AddKey(float time, float value) { keys.Add(new Keyframe(time, value)); keys.Sort((a, b) => a.time.CompareTo(b.time)); }
        public float Evaluate(float t)
        {
            if (keys.Count == 0) return 0;
            if (t <= keys[0].time) return keys[0].value;
            for (int i = 1; i < keys.Count; i++)
                if (t <= keys[i].time)
                    return Mathf.Lerp(keys[i - 1].value, keys[i].value, (t - keys[i - 1].time) / (keys[i].time - keys[i - 1].time));
            return keys[keys.Count - 1].value;
        }
    }

    public static class AnimationClips
    {
        public class Clip { public float length = 1f; public bool loop; public List<KeyValuePair<float, string>> events = new List<KeyValuePair<float, string>>(); }
        static readonly Dictionary<string, Clip> clips = new Dictionary<string, Clip>();
        public static void Register(string clip, float length, bool loop, params (float time, string function)[] events)
        {
            clips[clip] = new Clip { length = length, loop = loop, events = events.Select(e => new KeyValuePair<float, string>(e.time, e.function)).ToList() };
        }
        public static Clip Get(string clip) { Clip c; return clips.TryGetValue(clip, out c) ? c : null; }
        public static void Clear() { clips.Clear(); }
    }

    public class Animator : Behaviour
    {
        public string state = "";
        public float speed = 1f;
        public readonly List<string> triggers = new List<string>();
        float clock;
        bool ticking;

        public void Play(string stateName) { Play(stateName, 0, 0f); }
        /// <summary>
        /// The layer and normalizedTime arguments are ignored, and the clip always restarts from
        /// time zero.
        /// </summary>
        public void Play(string stateName, int layer, float normalizedTime)
        {
            state = stateName;
            clock = 0f;
            if (!ticking) { ticking = true; Engine.Tickers += Tick; }
        }
        /// <summary>
        /// A trigger plays the clip registered under the same name rather than driving state
        /// transitions, and names are only added to triggers, never removed.
        /// </summary>
        public void SetTrigger(string name)
        {
            triggers.Add(name);
            if (AnimationClips.Get(name) != null) Play(name);
        }

        void Tick(float dt, float unscaled)
        {
            if (destroyed) { Engine.Tickers -= Tick; return; }
            if (!enabled_ || !gameObject.activeInHierarchy) return;
            var clip = AnimationClips.Get(state);
            if (clip == null) return;
            float before = clock;
            clock += dt * speed;
            foreach (var e in clip.events)
            {
                float t = e.Key;
                bool hit = before <= t && t < clock || clip.loop && clock > clip.length && t < clock - clip.length;
                if (hit) gameObject.SendMessage(e.Value);
                if (destroyed) return;
            }
            if (clip.loop && clock > clip.length) clock -= clip.length;
        }
    }

    public class AnimationState { public string name; public float speed = 1f; }

    public class Animation : Behaviour
    {
        /// <summary>
        /// Both overloads return true and play nothing, unlike Unity, which returns false when
        /// there is no clip to play.
        /// </summary>
        public bool Play() { return true; }
        public bool Play(string name) { return true; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f, pitch = 1f;
        public bool loop, mute, playOnAwake;
        public bool isPlaying;
        /// <summary>
        /// isPlaying stays true until Stop or Pause, unlike Unity, where it turns false when a
        /// non-looping clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public int sortingOrder;
        public string sortingLayerName = "Default";
        public Material material = new Material();
    }
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool flipX, flipY;
    }
    public class TrailRenderer : Renderer { }
    public class LineRenderer : Renderer
    {
        public Material sharedMaterial = new Material();
        public int positionCount;
        public float startWidth, endWidth;
        public Color startColor, endColor;
        public bool useWorldSpace = true;
        readonly Dictionary<int, Vector3> points = new Dictionary<int, Vector3>();
        public void SetPosition(int i, Vector3 p) { points[i] = p; }
        public Vector3 GetPosition(int i) { Vector3 p; return points.TryGetValue(i, out p) ? p : Vector3.zero; }
        public void SetWidth(float a, float b) { startWidth = a; endWidth = b; }
        public void SetVertexCount(int n) { positionCount = n; }
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask m) { return m.value; }
        public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }
    }

    // ---- 2D physics: boxes from position, offset and size ----
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;
        protected virtual Vector2 Size { get { return Vector2.one; } }
        public Bounds bounds
        {
            get
            {
                var s = transform.lossyScale;
                var size = new Vector3(Math.Abs(Size.x * s.x), Math.Abs(Size.y * s.y), 1);
                return new Bounds(transform.position + transform.rotation * new Vector3(offset.x * s.x, offset.y * s.y, 0), size);
            }
        }
    }
    public class BoxCollider2D : Collider2D { public Vector2 size = Vector2.one; protected override Vector2 Size { get { return size; } } }
    public class CapsuleCollider2D : Collider2D { public Vector2 size = Vector2.one; protected override Vector2 Size { get { return size; } } }
    public class CircleCollider2D : Collider2D { public float radius = 0.5f; protected override Vector2 Size { get { return Vector2.one * radius * 2; } } }

    public struct ContactPoint2D
    {
        public Vector2 point;
        public Vector2 normal;
        public Collider2D collider, otherCollider;
    }

    public class Collision2D
    {
        public Collider2D collider;
        public ContactPoint2D[] contacts;
        public Collision2D(Collider2D other, Vector2 point)
        {
            collider = other;
            // The contact's normal is left at zero, unlike Unity, which reports the surface normal
            // of the contact.
            contacts = new[] { new ContactPoint2D { point = point, collider = other } };
        }
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
        public int GetContacts(ContactPoint2D[] into)
        {
            int n = Math.Min(into.Length, contacts.Length);
            Array.Copy(contacts, into, n);
            return n;
        }
    }

    // ---- 3D: the view raycast hits boxes that hold the ray's x, y ----
    public class Collider : Behaviour
    {
        public bool isTrigger;
        public Vector3 center;
        public Vector3 size = Vector3.one;
        public Bounds bounds
        {
            get
            {
                var s = transform.lossyScale;
                return new Bounds(transform.position + Vector3.Scale(center, s), new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), Math.Abs(size.z * s.z)));
            }
        }
    }
    public class BoxCollider : Collider { }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }
    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public Transform transform { get { return collider != null ? collider.transform : null; } }
        public float distance;
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray, out hit, float.PositiveInfinity); }
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) { return Raycast(ray, out hit, maxDistance, -1); }
        /// <summary>
        /// The ray's direction and maxDistance are ignored: it hits the first 3D collider in the
        /// mask whose box contains the origin, and the hit distance stays zero, unlike Unity, which
        /// traces along the ray.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask)
        {
            hit = default(RaycastHit);
            var c = Engine.Colliders3D().FirstOrDefault(x => (layerMask & (1 << x.go.layer)) != 0 && x.bounds.Contains(ray.origin));
            if (c == null) return false;
            hit = new RaycastHit { collider = c, point = new Vector3(ray.origin.x, ray.origin.y, c.transform.position.z) };
            return true;
        }
    }

    /// <summary>Network downloads fail: there is no network here.</summary>
    public class WWW : CustomYieldInstruction, System.IDisposable
    {
        public string url;
        public string error = "no network";
        public Texture2D texture { get { return null; } }
        public string text { get { return ""; } }
        public bool isDone { get { return true; } }
        public WWW(string url) { this.url = url; }
        public void Dispose() { }
        public override bool keepWaiting { get { return false; } }
    }

    public class GUIText : Behaviour { public int fontSize; public string text; }
    public class GUIStyle
    {
        public int fontSize;
        public TextAnchor alignment;
        public GUIStyleState normal = new GUIStyleState();
    }
    public class GUIStyleState { public Color textColor; }
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public static class GUI
    {
        /// <summary>
        /// Nothing is drawn here.
        /// </summary>
        public static void Label(Rect position, string text, GUIStyle style) { }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene { public string name; public int buildIndex; }

    public static class SceneManager
    {
        public static void LoadScene(string name) { Engine.LoadScene(name); }
        public static AsyncOperation LoadSceneAsync(string name) { return Engine.LoadScene(name); }
        /// <summary>
        /// buildIndex is always 0 here.
        /// </summary>
        public static Scene GetActiveScene() { return new Scene { name = Engine.CurrentScene }; }
    }
}

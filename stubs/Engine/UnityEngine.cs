// Stand-in for the Unity engine (UnityEngine, UnityEngine.SceneManagement): not the engine, only
// the members that the game's scripts call, with Unity's names and behaviour, and the frame loop
// (EngineLoop) that the host drives in place of the Unity player. Nothing is rendered or simulated.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name = string.Empty;
        internal bool destroyed;

        public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

        public static void Destroy(Object o)
        {
            // Destruction takes effect at once here, while Unity waits until after the current
            // Update loop. The components of a destroyed GameObject are not flagged, so a kept
            // reference to one still tests true, unlike Unity.
            if (o is GameObject go) { go.destroyed = true; GameObject.all.Remove(go); go.StopAll(); }
            else if (o is Component c) { c.destroyed = true; c.gameObject.components.Remove(c); }
        }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        bool active = true;
        public string tag = "Untagged";
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        /// <summary>
        /// This stub has no parents, so only the object's own flag counts, whereas Unity also
        /// requires every parent to be active.
        /// </summary>
        public bool activeInHierarchy { get { return active && !destroyed; } }

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            // Deactivating an object stops the coroutines of its scripts, as in Unity.
            if (!value) StopAll();
        }

        internal void StopAll()
        {
            foreach (MonoBehaviour m in components.OfType<MonoBehaviour>()) m.StopAllCoroutines();
        }

        public static GameObject Find(string name)
        {
            return all.FirstOrDefault(g => g.active && g.name == name);
        }

        public static GameObject FindWithTag(string tag)
        {
            // A tag that is not defined simply finds nothing and gives null here, unlike Unity,
            // which throws.
            return all.FirstOrDefault(g => g.active && g.tag == tag);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return all.Where(g => g.active && g.tag == tag).ToArray();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // The component is built with new and gets no Awake or OnEnable call, while Unity runs
            // Awake at once.
            T c = new T();
            c.gameObject = this;
            c.name = name;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : class
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>Calls the named method on every script of this object; a coroutine is started.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            bool found = false;
            foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToList())
            {
                MethodInfo mi = EngineLoop.Method(m.GetType(), methodName);
                if (mi == null) continue;
                found = true;
                ParameterInfo[] ps = mi.GetParameters();
                object[] args = ps.Length == 0 ? null : new[] { value == null ? null : Convert.ChangeType(value, ps[0].ParameterType) };
                object r = EngineLoop.Call(m, mi, args);
                if (r is IEnumerator e) m.StartCoroutine(e);
            }
            // Unity's default RequireReceiver option logs this as an error; here it is only
            // printed.
            if (!found) Debug.Log("SendMessage " + methodName + " has no receiver on " + name);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 eulerAngles;
        public Vector3 localScale = Vector3.one;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForSecondsRealtime : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSecondsRealtime(float time) { seconds = time; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal string methodName;
        internal bool done;
        internal int frame;
        internal float resumeTime, resumeRealtime;
        internal object waitFor;

        internal bool Ready(bool endOfFrame)
        {
            if (waitFor is WaitForEndOfFrame) return endOfFrame;
            if (endOfFrame || Time.frameCount <= frame) return false;
            if (waitFor is WaitForSeconds) return Time.time >= resumeTime;
            if (waitFor is WaitForSecondsRealtime) return Time.realtimeSinceStartup >= resumeRealtime;
            if (waitFor is WWW w) return w.isDone;
            if (waitFor is Coroutine c) return c.done;
            return true;
        }

        /// <summary>Runs to the next yield; a yielded IEnumerator runs nested, as in Unity.</summary>
        internal void Advance()
        {
            try
            {
                while (!done)
                {
                    IEnumerator top = stack.Peek();
                    if (!top.MoveNext())
                    {
                        stack.Pop();
                        if (stack.Count == 0) done = true;
                        continue;
                    }
                    object y = top.Current;
                    if (y is IEnumerator nested) { stack.Push(nested); continue; }
                    waitFor = y;
                    frame = Time.frameCount;
                    if (y is WaitForSeconds s) resumeTime = Time.time + s.seconds;
                    if (y is WaitForSecondsRealtime r) resumeRealtime = Time.realtimeSinceStartup + r.seconds;
                    return;
                }
            }
            catch (Exception e)
            {
                done = true;
                Debug.LogException(e);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine) { return Run(routine, null); }

        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo mi = EngineLoop.Method(GetType(), methodName);
            if (mi == null) { Debug.Log("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            object[] args = mi.GetParameters().Length == 0 ? null : new[] { value };
            return Run((IEnumerator)mi.Invoke(this, args), methodName);
        }

        Coroutine Run(IEnumerator routine, string methodName)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.Log("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine { methodName = methodName };
            c.stack.Push(routine);
            coroutines.Add(c);
            c.Advance();
            if (c.done) coroutines.Remove(c);
            return c;
        }

        public void StopCoroutine(string methodName)
        {
            foreach (Coroutine c in coroutines.Where(c => c.methodName == methodName).ToList())
            {
                c.done = true;
                coroutines.Remove(c);
            }
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in coroutines) c.done = true;
            coroutines.Clear();
        }

        internal void Resume(bool endOfFrame)
        {
            foreach (Coroutine c in coroutines.ToList())
            {
                if (c.done || !c.Ready(endOfFrame)) continue;
                c.Advance();
                if (c.done) coroutines.Remove(c);
            }
        }

        public static void print(object message) { Debug.Log(message); }
    }

    [Serializable]
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * t; }
        public override string ToString() { return string.Format("({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
    }

    public struct Vector4
    {
        public float x, y, z, w;
        public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Vector4 operator /(Vector4 a, float d) { return new Vector4(a.x / d, a.y / d, a.z / d, a.w / d); }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static implicit operator Color(Vector4 v) { return new Color(v.x, v.y, v.z, v.w); }
    }

    public class AnimationCurve
    {
        readonly bool ease;
        AnimationCurve(bool ease) { this.ease = ease; }
        /// <summary>
        /// The four arguments are ignored: both curves run from 0 to 1 over times 0 to 1, and
        /// EaseInOut is smoothstep, so 0.25 gives 0.15625. Unity's curves pass through the given
        /// points.
        /// </summary>
        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd) { return new AnimationCurve(false); }
        public static AnimationCurve EaseInOut(float timeStart, float valueStart, float timeEnd, float valueEnd) { return new AnimationCurve(true); }
        public float Evaluate(float time)
        {
            float t = Math.Clamp(time, 0f, 1f);
            return ease ? t * t * (3f - 2f * t) : t;
        }
    }

    public static class Mathf
    {
        public static float Abs(float f) { return Math.Abs(f); }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public enum KeyCode { None, Escape, Y, KeypadPlus }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
    }

    public static class Random
    {
        static readonly System.Random rng = new System.Random();
        public static int Range(int minInclusive, int maxExclusive) { return minInclusive >= maxExclusive ? minInclusive : rng.Next(minInclusive, maxExclusive); }
        /// <summary>
        /// NextDouble stays below 1, so maxInclusive itself is never returned, unlike Unity's float
        /// Range.
        /// </summary>
        public static float Range(float minInclusive, float maxInclusive) { return minInclusive + (float)rng.NextDouble() * (maxInclusive - minInclusive); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogException(Exception e)
        {
            Exception inner = e is TargetInvocationException t && t.InnerException != null ? t.InnerException : e;
            Console.WriteLine(inner.GetType().Name + ": " + inner.Message + "\n" + inner.StackTrace);
        }
    }

    public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer }

    public static class Application
    {
        internal static bool quitRequested;
        public static RuntimePlatform platform
        {
            get
            {
                if (OperatingSystem.IsWindows()) return RuntimePlatform.WindowsPlayer;
                if (OperatingSystem.IsMacOS()) return RuntimePlatform.OSXPlayer;
                return RuntimePlatform.LinuxPlayer;
            }
        }
        // The host is a player, never the editor.
        public static bool isEditor { get { return false; } }
        /// <summary>
        /// Only sets a flag that the host reads through EngineLoop.quitRequested; nothing stops,
        /// and Clear resets the flag.
        /// </summary>
        public static void Quit() { quitRequested = true; }
    }

    /// <summary>Kept in the file that the host names (PlayerPrefs.path), else in memory.</summary>
    public static class PlayerPrefs
    {
        public static string path;
        static Dictionary<string, object> values;

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                if (path != null && System.IO.File.Exists(path))
                    foreach (string line in System.IO.File.ReadAllLines(path))
                    {
                        string[] p = line.Split('\t', 3);
                        if (p.Length == 3) values[Uri.UnescapeDataString(p[1])] = p[0] == "i" ? int.Parse(p[2]) : Uri.UnescapeDataString(p[2]);
                    }
                return values;
            }
        }

        /// <summary>Forgets what was read, so the next call reads the file again.</summary>
        public static void Reload() { values = null; }

        public static int GetInt(string key, int defaultValue = 0) { return Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { return Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        /// <summary>
        /// Each Set and DeleteAll rewrites the whole file at once, while Unity writes to disk only
        /// on Save or on quitting.
        /// </summary>
        public static void SetInt(string key, int value) { Values[key] = value; Save(); }
        public static void SetString(string key, string value) { Values[key] = value; Save(); }
        public static void DeleteAll() { Values.Clear(); Save(); }

        public static void Save()
        {
            if (path == null) return;
            System.IO.File.WriteAllLines(path, Values.Select(kv => (kv.Value is int ? "i" : "s") + "\t" + Uri.EscapeDataString(kv.Key) + "\t" + (kv.Value is int ? kv.Value.ToString() : Uri.EscapeDataString((string)kv.Value))));
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    public class BoxCollider : Collider { }

    public class Collision
    {
        public GameObject gameObject;
    }

    /// <summary>Keeps the values that scripts give it; the physics is not simulated.</summary>
    public class Rigidbody : Component
    {
        bool kinematic;
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public bool isKinematic
        {
            get { return kinematic; }
            set { kinematic = value; if (value) { velocity = Vector3.zero; angularVelocity = Vector3.zero; } }
        }
        /// <summary>
        /// Force goes straight into velocity, with no mass, time step or ForceMode. AddForce(0, 4,
        /// 0) raises velocity.y by 4 at once, where Unity, for a mass of 1 and a 0.02 s step, adds
        /// 0.08 at the next physics step. AddTorque likewise ignores inertia.
        /// </summary>
        public void AddForce(Vector3 force) { velocity = velocity + force; }
        public void AddTorque(Vector3 torque) { angularVelocity = angularVelocity + torque; }
    }

    public class Material
    {
        public Color color = new Color(1f, 1f, 1f, 1f);
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class Animator : Behaviour
    {
        public float speed = 1f;
    }

    public class AudioClip : Object
    {
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            // Only the name is kept; the length, channels and frequency are ignored, and the clip
            // holds no samples.
            return new AudioClip { name = name };
        }
    }

    /// <summary>Plays nothing: an enabled source prints the clip it would play.</summary>
    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip)
        {
            if (enabled && gameObject.activeInHierarchy) Debug.Log("sound: " + (clip ? clip.name : "none"));
        }
    }

    /// <summary>A real HTTP GET, finished when the constructor returns.</summary>
    public class WWW
    {
        static readonly System.Net.Http.HttpClient client = new System.Net.Http.HttpClient { Timeout = TimeSpan.FromSeconds(5) };
        public readonly string url;
        public string text = string.Empty;
        public string error;
        public bool isDone { get { return true; } }

        public WWW(string url)
        {
            this.url = url;
            try
            {
                System.Net.Http.HttpResponseMessage r = client.GetAsync(url).GetAwaiter().GetResult();
                text = r.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                if (!r.IsSuccessStatusCode) error = (int)r.StatusCode + " " + r.ReasonPhrase;
            }
            catch (Exception e)
            {
                error = e.Message;
            }
        }

        public static string EscapeURL(string s) { return Uri.EscapeDataString(s); }
    }

    /// <summary>The Android bridge: nothing to call here, so a static call is printed.</summary>
    public class AndroidJavaClass
    {
        readonly string className;
        public AndroidJavaClass(string className) { this.className = className; }
        public void CallStatic(string methodName, params object[] args)
        {
            Debug.Log("AndroidJavaClass " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
        }
    }

    /// <summary>
    /// Not Unity's: the player loop that the host drives, a frame at a time at 60 frames a second of
    /// game time: Start before a script's first Update, Update, coroutines, end of frame.
    /// </summary>
    public static class EngineLoop
    {
        public const float frameTime = 1f / 60f;
        public static Action<int> sceneLoader;
        static int pendingScene = -1;

        public static bool quitRequested { get { return Application.quitRequested; } }

        internal static MethodInfo Method(Type t, string name)
        {
            for (; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo mi = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
                if (mi != null) return mi;
            }
            return null;
        }

        internal static object Call(MonoBehaviour m, MethodInfo mi, object[] args)
        {
            try { return mi.Invoke(m, args); }
            catch (Exception e) { Debug.LogException(e); return null; }
        }

        static void Message(MonoBehaviour m, string name, object arg = null)
        {
            MethodInfo mi = Method(m.GetType(), name);
            if (mi == null) return;
            object r = Call(m, mi, mi.GetParameters().Length == 0 ? null : new[] { arg });
            if (r is IEnumerator e) m.StartCoroutine(e);
        }

        static List<MonoBehaviour> Live()
        {
            return GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
        }

        /// <summary>Runs one frame; the keys given are down during it.</summary>
        public static void Frame(params KeyCode[] keys)
        {
            foreach (KeyCode k in keys) Input.down.Add(k);
            Time.frameCount++;
            Time.unscaledDeltaTime = frameTime;
            Time.deltaTime = frameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.realtimeSinceStartup += frameTime;
            foreach (MonoBehaviour m in Live().Where(m => !m.started && m.enabled))
            {
                m.started = true;
                Message(m, "Start");
            }
            foreach (MonoBehaviour m in Live().Where(m => m.started && m.enabled && m.gameObject.activeInHierarchy)) Message(m, "Update");
            foreach (MonoBehaviour m in Live()) m.Resume(false);
            foreach (MonoBehaviour m in Live()) m.Resume(true);
            Input.down.Clear();
            // SceneManager.LoadScene only queues the index. The scene is emptied, and sceneLoader
            // rebuilds it after this frame's coroutines, so the calling frame finishes in the old
            // scene.
            if (pendingScene >= 0)
            {
                int index = pendingScene;
                pendingScene = -1;
                Clear();
                sceneLoader?.Invoke(index);
            }
        }

        /// <summary>Runs frames for the given seconds of unscaled time.</summary>
        public static void Wait(float seconds)
        {
            // Frames are counted from unscaled frame time and rounded: Wait(0.5) runs 30 frames
            // and Wait(0.005) runs none. With Time.timeScale 0.5, Wait(1) moves Time.time by only
            // 0.5.
            for (int i = 0; i < Math.Round(seconds / frameTime); i++) Frame();
        }

        /// <summary>The physics engine reporting that one object met another.</summary>
        public static void Touch(GameObject obj, GameObject other)
        {
            // Only obj's scripts are told, whereas Unity informs both objects, so the host calls
            // Touch once for each side. When other has no Collider, OnTriggerEnter receives null.
            bool trigger = (obj.GetComponent<Collider>()?.isTrigger ?? false) || (other.GetComponent<Collider>()?.isTrigger ?? false);
            foreach (MonoBehaviour m in obj.components.OfType<MonoBehaviour>().ToList())
            {
                if (trigger) Message(m, "OnTriggerEnter", other.GetComponent<Collider>());
                else Message(m, "OnCollisionEnter", new Collision { gameObject = other });
            }
        }

        internal static void LoadScene(int index) { pendingScene = index; }

        /// <summary>Empties the scene.</summary>
        public static void Clear()
        {
            Application.quitRequested = false;
            foreach (GameObject g in GameObject.all.ToList()) Object.Destroy(g);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        static int active;
        public static Scene GetActiveScene() { return new Scene { buildIndex = active }; }
        public static void LoadScene(int sceneBuildIndex)
        {
            active = sceneBuildIndex;
            EngineLoop.LoadScene(sceneBuildIndex);
        }
    }
}

namespace UnityEngine.UI
{
    // The files import this namespace and use nothing of it.
    internal static class Empty { }
}

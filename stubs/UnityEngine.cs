// Stand-in for the Unity engine, which can't be had here: only the members that the game's scripts
// and the host (example/Program.cs) call. Engine.Step runs one frame of 1/60 s; nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F3}, {1:F3}, {2:F3})", x, y, z); }
    }

    /// <summary>Keeps the Euler angles it was made from.</summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static Quaternion Euler(Vector3 euler) { return new Quaternion { eulerAngles = euler }; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white { get { return new Color(1, 1, 1, 1); } }
        public static Color red { get { return new Color(1, 0, 0, 1); } }
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "RGBA({0}, {1}, {2}, {3})", r, g, b, a); }
    }

    public static class Mathf
    {
        public static float Abs(float f) { return Math.Abs(f); }
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        /// <summary>
        /// Returns from min up to but not including max; Unity's float Range can also return max.
        /// </summary>
        public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
    }

    public static class Time
    {
        public static float time;
        public static float deltaTime = 1f / 60;
    }

    public enum KeyCode { None, Backspace, Escape }

    /// <summary>What the host holds down in the frame it runs.</summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        public static int touchCount;
        public static bool mouseDown, mouseHeld, mouseUp;
        public static KeyCode keyDown;
        /// <summary>
        /// Ignores the button number: every button reads the same flags, unlike Unity.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return mouseDown; }
        public static bool GetMouseButton(int button) { return mouseHeld; }
        public static bool GetMouseButtonUp(int button) { return mouseUp; }
        public static bool GetKeyDown(KeyCode key) { return keyDown == key; }
    }

    public enum RuntimePlatform { Android, LinuxPlayer }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        /// <summary>The host's scenes, built by name.</summary>
        public static Action<string> buildScene;
        public static void LoadLevel(string name) { Engine.Clear(); buildScene(name); }
    }

    public static class Screen
    {
        public static int width = 480;
        public static int height = 800;
    }

    public class GameObject
    {
        public string name;
        public string tag = "Untagged";
        public int layer;
        public Transform transform;
        public bool activeSelf { get; private set; } = true;
        internal bool destroyed;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            // Unlike Unity, activating an object runs neither Awake on scripts not yet woken nor
            // OnEnable on its children's scripts. Those wait for the next Engine.Step.
            if (value == activeSelf) return;
            activeSelf = value;
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour m && m.awoken) Engine.Call(m, value ? "OnEnable" : "OnDisable");
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in components)
                if (c is T t) return t;
            return null;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // Awake and OnEnable run at the next Engine.Step, not during AddComponent as Unity
            // does for an active object.
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject go in Engine.objects)
                if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }

        /// <summary>Calls the method of that name, private ones too, on every component that has it.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            // Inactive objects get the message too, and a method that no component has is silently
            // skipped. Unity sends nothing to inactive objects and by default logs a missing
            // receiver.
            foreach (Component c in components.ToArray()) Engine.Call(c, methodName, value);
        }
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
    }

    /// <summary>Positions are kept as they are set: a parent only hides its children.</summary>
    public class Transform : Component
    {
        /// <summary>
        /// position and localPosition are separate fields. Setting one leaves the other unchanged,
        /// and a parent's values are never added, unlike Unity.
        /// </summary>
        public Vector3 position, localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion rotation;
        public Transform parent;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        public void StartCoroutine(IEnumerator routine) { Engine.Resume(this, routine); }
        public void Invoke(string methodName, float time) { Engine.Later(this, methodName, null, time); }
        public static void print(object message) { Console.WriteLine(message); }
    }

    public class WaitForSeconds
    {
        public float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>A pinhole at its transform looking along +z, 60 degrees high.</summary>
    public class Camera : Behaviour
    {
        const float focal = 692.82f;

        public static Camera main
        {
            get
            {
                foreach (GameObject go in Engine.objects)
                    if (go.tag == "MainCamera" && go.activeInHierarchy && go.GetComponent<Camera>() != null) return go.GetComponent<Camera>();
                return null;
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            // Ignores the camera's rotation, which Unity applies; only its position shifts the
            // point.
            return new Vector3(c.x + (p.x - Screen.width / 2f) * p.z / focal, c.y + (p.y - Screen.height / 2f) * p.z / focal, c.z + p.z);
        }

        public Ray ScreenPointToRay(Vector3 p)
        {
            Vector3 d = new Vector3((p.x - Screen.width / 2f) / focal, (p.y - Screen.height / 2f) / focal, 1);
            float length = MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
            return new Ray(transform.position, new Vector3(d.x / length, d.y / length, d.z / length));
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
    }

    public static class Physics
    {
        /// <summary>The nearest active SphereCollider in the mask that the ray meets within maxDistance.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask)
        {
            hit = new RaycastHit();
            float nearest = maxDistance;
            foreach (GameObject go in Engine.objects)
            {
                SphereCollider sphere = go.GetComponent<SphereCollider>();
                if (sphere == null || !go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0) continue;
                Vector3 o = ray.origin, d = ray.direction, c = go.transform.position;
                float ox = o.x - c.x, oy = o.y - c.y, oz = o.z - c.z;
                float b = ox * d.x + oy * d.y + oz * d.z;
                float disc = b * b - (ox * ox + oy * oy + oz * oz - sphere.radius * sphere.radius);
                if (disc < 0) continue;
                float t = -b - MathF.Sqrt(disc);
                if (t < 0) t = -b + MathF.Sqrt(disc);
                if (t < 0 || t > nearest) continue;
                nearest = t;
                hit.collider = sphere;
                hit.point = new Vector3(o.x + d.x * t, o.y + d.y * t, o.z + d.z * t);
            }
            return hit.collider != null;
        }
    }

    public static class Debug
    {
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
    }

    public class AudioClip
    {
        public string name;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public void PlayOneShot(AudioClip clip) { Console.WriteLine("sound: " + clip.name); }
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public enum RigidbodyConstraints { None, FreezeAll }

    /// <summary>An unfrozen body falls under gravity; nothing else moves it.</summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public RigidbodyConstraints constraints;
    }

    /// <summary>Saved values, in memory for the run.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values = new Dictionary<string, string>();
        /// <summary>
        /// Parses the string that SetString saved, whereas Unity keeps ints apart and would return
        /// the default.
        /// </summary>
        public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out string s) && int.TryParse(s, out int i) ? i : defaultValue; }
        public static string GetString(string key, string defaultValue) { return values.TryGetValue(key, out string s) ? s : defaultValue; }
        public static void SetString(string key, string value) { values[key] = value; }
    }

    /// <summary>The frame loop, run by the host: the scene's objects, and the coroutines and Invoke calls that wait.</summary>
    public static class Engine
    {
        public static List<GameObject> objects = new List<GameObject>();
        static List<Waiting> waiting = new List<Waiting>();
        static int frames;

        class Waiting
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public string method;
            public float due;
        }

        public static void Clear()
        {
            foreach (GameObject go in objects) go.destroyed = true;
            objects.Clear();
            waiting.Clear();
        }

        public static void Step()
        {
            frames++;
            Time.time = frames * Time.deltaTime;
            List<MonoBehaviour> scripts = new List<MonoBehaviour>();
            foreach (GameObject go in objects.ToArray())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (c is MonoBehaviour m) scripts.Add(m);
            foreach (MonoBehaviour m in scripts)
                if (!m.awoken)
                {
                    m.awoken = true;
                    Call(m, "Awake");
                    Call(m, "OnEnable");
                }
            foreach (MonoBehaviour m in scripts)
                if (!m.started && m.enabled && Running(m))
                {
                    m.started = true;
                    Call(m, "Start");
                }
            // FixedUpdate runs exactly once per frame here, where Unity runs it on its own fixed
            // time step.
            foreach (MonoBehaviour m in scripts)
                if (m.started && m.enabled && Running(m)) Call(m, "FixedUpdate");
            foreach (GameObject go in objects)
            {
                Rigidbody body = go.GetComponent<Rigidbody>();
                if (body == null || body.constraints != RigidbodyConstraints.None || !go.activeInHierarchy) continue;
                body.velocity.y -= 9.81f * Time.deltaTime;
                Vector3 p = go.transform.position;
                go.transform.position = new Vector3(p.x + body.velocity.x * Time.deltaTime, p.y + body.velocity.y * Time.deltaTime, p.z + body.velocity.z * Time.deltaTime);
            }
            foreach (MonoBehaviour m in scripts)
                if (m.started && m.enabled && Running(m)) Call(m, "Update");
            foreach (Waiting w in waiting.ToArray())
            {
                if (w.due > Time.time) continue;
                waiting.Remove(w);
                if (w.owner.gameObject.destroyed) continue;
                if (w.method != null) Call(w.owner, w.method);
                else if (w.owner.gameObject.activeInHierarchy) Resume(w.owner, w.routine);
            }
        }

        static bool Running(MonoBehaviour m) { return !m.gameObject.destroyed && m.gameObject.activeInHierarchy; }

        /// <summary>Runs the coroutine to its next yield, and has it wait there.</summary>
        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            Guard(() =>
            {
                if (routine.MoveNext()) Later(owner, null, routine, routine.Current is WaitForSeconds w ? w.seconds : 0);
            });
        }

        internal static void Later(MonoBehaviour owner, string method, IEnumerator routine, float seconds)
        {
            waiting.Add(new Waiting { owner = owner, method = method, routine = routine, due = Time.time + seconds });
        }

        /// <summary>Calls a method by name, private ones too; an exception is printed and the frame goes on.</summary>
        internal static void Call(object target, string name, object arg = null)
        {
            MethodInfo method = target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null) Guard(() => method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { arg }));
        }

        static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                Console.WriteLine("error: " + e.Message);
            }
        }
    }
}

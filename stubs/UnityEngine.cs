// Stand-in for the Unity engine, which can't be had here: not Unity, only a plain host that runs
// the game's scripts (objects, frames, coroutines, simple physics, scenes, saved prefs). The host
// program registers its scenes and runs frames through Engine. No clip is played, nothing drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum KeyCode { Escape }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator *(float d, Vector3 a) => a * d;
        public static float Distance(Vector3 a, Vector3 b)
        {
            var d = a - b;
            return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }
    }

    public static class Mathf
    {
        // Halves go to the even number, as Unity rounds.
        public static float Round(float f) => (float)Math.Round(f);
        public static int Max(int a, int b) => Math.Max(a, b);
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
        public static float time;
        public static float fixedDeltaTime = 0.02f;
    }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Physics
    {
        public static Vector3 gravity;
    }

    public static class AudioListener
    {
        public static float volume;
    }

    public static class Input
    {
        public static bool GetKey(KeyCode key) => Engine.keys.Contains(key);
    }

    public static class Application
    {
        public static int targetFrameRate;
        public static bool quitted;                 // stand-in only: the host ends when it is set
        public static int loadedLevel => Engine.scene;
        public static void LoadLevel(int index) => SceneManagement.SceneManager.LoadScene(index);
        /// <summary>
        /// Only prints the address, where Unity opens it in a browser. Tests match on the printed
        /// line.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
        public static void Quit()
        {
            PlayerPrefs.Save();
            quitted = true;
        }
    }

    /// <summary>Kept as key=value lines in a text file of the working directory.</summary>
    public static class PlayerPrefs
    {
        const string file = "playerprefs.txt";
        static Dictionary<string, int> prefs;

        static Dictionary<string, int> All => prefs ??= File.Exists(file)
            ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key) => All.TryGetValue(key, out var v) ? v : 0;
        public static void SetInt(string key, int value) => All[key] = value;
        public static bool HasKey(string key) => All.ContainsKey(key);
        public static void DeleteAll() => All.Clear();
        public static void Save() => File.WriteAllLines(file, All.Select(p => p.Key + "=" + p.Value));
    }

    public class GameObject
    {
        public string name;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public readonly Transform transform;
        internal bool keep;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// Only flips the flag. Unlike Unity, no OnEnable or OnDisable is called.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            // Awake runs at once even on an inactive object, whereas Unity waits until the object
            // first becomes active.
            var c = new T { gameObject = this };
            components.Add(c);
            (c as MonoBehaviour)?.Message("Awake");
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>Calls the method of that name, private or not, on each script of this object.</summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (var script in components.OfType<MonoBehaviour>().ToList())
            {
                script.Message(methodName, value);
            }
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string name => gameObject.name;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 eulerAngles;
        /// <summary>
        /// Position is a plain world value, so moving a parent does not move its children here,
        /// unlike Unity.
        /// </summary>
        public Transform parent;

        public Vector3 up => Turn(new Vector3(0, 1, 0));
        public Vector3 right => Turn(new Vector3(1, 0, 0));
        public Vector3 forward => Turn(new Vector3(0, 0, 1));

        // Turned as Unity turns: about z, then x, then y.
        Vector3 Turn(Vector3 v)
        {
            double r = Math.PI / 180, z = eulerAngles.z * r, x = eulerAngles.x * r, y = eulerAngles.y * r;
            v = new Vector3((float)(v.x * Math.Cos(z) - v.y * Math.Sin(z)), (float)(v.x * Math.Sin(z) + v.y * Math.Cos(z)), v.z);
            v = new Vector3(v.x, (float)(v.y * Math.Cos(x) - v.z * Math.Sin(x)), (float)(v.y * Math.Sin(x) + v.z * Math.Cos(x)));
            return new Vector3((float)(v.x * Math.Cos(y) + v.z * Math.Sin(y)), v.y, (float)(v.z * Math.Cos(y) - v.x * Math.Sin(y)));
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public static void print(object message) => Console.WriteLine(message);
        public static void DontDestroyOnLoad(GameObject target) => target.keep = true;
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);

        internal void Message(string methodName, object value = null)
        {
            var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }

    public class Rigidbody : Component
    {
        public float mass = 1;
        public Vector3 velocity;
        internal Vector3 force;
        internal Collider contact;

        // Unity's default force mode: the force acts over the next fixed step.
        public void AddForce(Vector3 force) => this.force += force;
    }

    /// <summary>A box of the given size around its transform's position.</summary>
    public class Collider : Behaviour
    {
        public Vector3 size;

        /// <summary>
        /// Rotation is ignored here, unlike Unity's BoxCollider, which turns with its transform.
        /// </summary>
        internal bool Holds(Vector3 p) =>
            Math.Abs(p.x - transform.position.x) * 2 < size.x &&
            Math.Abs(p.y - transform.position.y) * 2 < size.y &&
            Math.Abs(p.z - transform.position.z) * 2 < size.z;
    }

    /// <summary>
    /// A capsule here is a box whose size starts at zero, so it holds no point and stops no body.
    /// Unity sizes capsules by radius and height.
    /// </summary>
    public class CapsuleCollider : Collider
    {
    }

    public class Collision
    {
        public GameObject gameObject;
        public Collider collider;
    }

    public class Animator : Behaviour
    {
        public float speed = 1;
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;
    }

    public class Animation : Behaviour
    {
        string clip;

        public void Play(string animation) => clip = animation;
        public void CrossFade(string animation) => clip = animation;
        /// <summary>
        /// No clip ever ends, so the last name played counts as playing until another is played. In
        /// Unity a clip that has finished is no longer playing.
        /// </summary>
        public bool IsPlaying(string name) => clip == name;
    }

    /// <summary>Stand-in only: the host registers what builds each scene, holds keys and runs frames.</summary>
    public static class Engine
    {
        public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static int scene, next;
        static readonly List<(MonoBehaviour owner, IEnumerator routine, float wake)> routines = new List<(MonoBehaviour, IEnumerator, float)>();
        static float unstepped;

        public static void Reset()
        {
            objects.Clear();
            routines.Clear();
            keys.Clear();
            scene = next = -1;
            Time.time = unstepped = 0;
            Time.timeScale = AudioListener.volume = 1;
            Physics.gravity = new Vector3(0, -9.81f, 0);
            Application.quitted = false;
        }

        /// <summary>Fixed steps of scaled time, each with FixedUpdate and physics; then Update,
        /// coroutines, and a scene load asked for during the frame.</summary>
        public static void Frame(float seconds)
        {
            for (unstepped += seconds * Time.timeScale; unstepped >= Time.fixedDeltaTime; unstepped -= Time.fixedDeltaTime)
            {
                Time.deltaTime = Time.fixedDeltaTime;
                Call("FixedUpdate");
                Simulate();
            }
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            Call("Update");
            foreach (var r in routines.ToList())
            {
                // A coroutine whose object is inactive waits here and resumes once the object is
                // active again. Unity stops an object's coroutines when it is deactivated.
                if (r.wake <= Time.time && r.owner.gameObject.activeInHierarchy && routines.Remove(r))
                {
                    Resume(r.owner, r.routine);
                }
            }
            if (next >= 0)
            {
                objects.RemoveAll(o => !o.keep);
                routines.RemoveAll(r => !objects.Contains(r.owner.gameObject));
                scene = next;
                next = -1;
                scenes[scene]();
            }
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                routines.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
            }
        }

        static void Call(string message)
        {
            var scripts = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (var s in scripts.Where(s => !s.started))
            {
                s.started = true;
                s.Message("Start");
            }
            scripts.ForEach(s => s.Message(message));
        }

        // A body stops where it is when its next position falls inside another object's collider;
        // the first step of that contact calls OnCollisionEnter on both sides.
        static void Simulate()
        {
            var live = objects.Where(o => o.activeInHierarchy).ToList();
            var colliders = live.SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled).ToList();
            foreach (var body in live.Select(o => o.GetComponent<Rigidbody>()).Where(b => b != null))
            {
                body.velocity += (Physics.gravity + body.force * (1 / body.mass)) * Time.fixedDeltaTime;
                body.force = default;
                var ahead = body.transform.position + body.velocity * Time.fixedDeltaTime;
                var hit = colliders.FirstOrDefault(c => c.gameObject != body.gameObject && c.Holds(ahead));
                if (hit == null)
                {
                    body.transform.position = ahead;
                }
                else
                {
                    body.velocity = default;
                    if (hit != body.contact)
                    {
                        hit.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = body.gameObject, collider = body.GetComponent<Collider>() });
                        body.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = hit.gameObject, collider = hit });
                    }
                }
                body.contact = hit;
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The load happens at the end of the frame.
        public static void LoadScene(int sceneBuildIndex) => Engine.next = sceneBuildIndex;
    }
}

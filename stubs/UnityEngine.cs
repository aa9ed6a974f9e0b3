// Stand-in for the Unity engine's UnityEngine namespace. Unity is the host and is not on these
// machines, so this is not a rebuild: it holds only the members that the scripts in src/ call,
// with Unity's names and semantics, plus the frame loop that the host drives (Engine). There is no
// physics, rendering or sound.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>
        /// A destroyed GameObject leaves the scene: it is no longer found, sent messages or updated,
        /// and its coroutines end.
        /// </summary>
        public static void Destroy(Object obj)
        {
            Engine.Objects.Remove(obj as GameObject);
        }
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.Objects.Add(this);
        }

        public string tag { get; set; } = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public void SetActive(bool value)
        {
            if (activeSelf == value)
            {
                return;
            }
            activeSelf = value;
            if (value && !Engine.building)
            {
                Engine.Wake(this);
            }
        }

        /// <summary>
        /// On an active object the component wakes at once, except while a scene is being built: then
        /// the whole scene wakes when its builder returns, once its fields are wired.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            if (activeSelf && !Engine.building)
            {
                Engine.Wake(component);
            }
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        internal Component[] GetComponents()
        {
            return components.ToArray();
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.Objects.FirstOrDefault(o => o.activeSelf && o.tag == tag);
        }

        /// <summary>
        /// Calls the method, private or not, on each of this object's MonoBehaviours that has it.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
            {
                behaviour.Call(methodName, value);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public bool CompareTag(string tag)
        {
            return gameObject.CompareTag(tag);
        }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        /// <summary>
        /// Enabling a behaviour of an awake, active object sends OnEnable; Start and Update follow in
        /// the frame loop.
        /// </summary>
        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                bool turnedOn = value && !isEnabled;
                isEnabled = value;
                MonoBehaviour behaviour = this as MonoBehaviour;
                if (turnedOn && behaviour != null && behaviour.awake && gameObject.activeSelf)
                {
                    behaviour.Call("OnEnable");
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake, started;

        /// <summary>
        /// Runs the routine at once to its first yield; the frame loop goes on with it.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Step(new Engine.Routine { owner = this, body = routine });
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }

        /// <summary>
        /// Sends one message. As in Unity, an exception is logged and the game goes on.
        /// </summary>
        internal void Call(string methodName, object value = null)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
            {
                return;
            }
            try
            {
                method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException);
            }
        }
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }
        public Vector3 forward { get; set; } = new Vector3(0, 0, 1);

        public void LookAt(Transform target)
        {
            Vector3 direction = target.position - position;
            if (direction.magnitude > 0)
            {
                forward = direction.normalized;
            }
        }

        /// <summary>
        /// Turns position and facing about the axis through the point (Rodrigues' formula, which
        /// matches Unity: +90 degrees about up turns (0, 0, 1) into (1, 0, 0)).
        /// </summary>
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            position = point + Vector3.Rotate(position - point, axis.normalized, angle);
            forward = Vector3.Rotate(forward, axis.normalized, angle);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 down { get { return new Vector3(0, -1, 0); } }
        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
        public Vector3 normalized { get { return magnitude > 1e-5f ? this / magnitude : new Vector3(); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 toTarget = target - current;
            float distance = toTarget.magnitude;
            if (distance <= maxDistanceDelta || distance == 0)
            {
                return target;
            }
            return current + toTarget / distance * maxDistanceDelta;
        }

        internal static Vector3 Rotate(Vector3 v, Vector3 k, float degrees)
        {
            double angle = degrees * Math.PI / 180;
            float cos = (float)Math.Cos(angle), sin = (float)Math.Sin(angle);
            Vector3 cross = new Vector3(k.y * v.z - k.z * v.y, k.z * v.x - k.x * v.z, k.x * v.y - k.y * v.x);
            float dot = k.x * v.x + k.y * v.y + k.z * v.z;
            return v * cos + cross * sin + k * (dot * (1 - cos));
        }
    }

    public class Rigidbody : Component
    {
        public RigidbodyConstraints constraints { get; set; }
    }

    public enum RigidbodyConstraints
    {
        None = 0,
        FreezePosition = 14
    }

    public class Collider : Component
    {
    }

    public class Collision
    {
        public Collision(GameObject gameObject)
        {
            this.gameObject = gameObject;
        }

        public GameObject gameObject { get; }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            return bools.TryGetValue(name, out bool value) && value;
        }
    }

    public class Sprite : Object
    {
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return ints.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }

        public static void DeleteAll()
        {
            ints.Clear();
        }
    }

    public static class AudioListener
    {
        public static bool pause { get; set; }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        public static event Action quitting;

        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL " + url);
        }

        public static void Quit()
        {
            Console.WriteLine("Quit");
            quitting?.Invoke();
        }

        public static void LoadLevel(string name)
        {
            SceneManager.LoadScene(name);
        }
    }

    /// <summary>
    /// The host's side of the engine, not a Unity API: the scene's objects and the frame loop.
    /// </summary>
    public static class Engine
    {
        public const float FrameSeconds = 0.02f;
        public static readonly List<GameObject> Objects = new List<GameObject>();
        internal static bool building, inFrame, awaking;
        static readonly List<Routine> routines = new List<Routine>();
        static double scaledClock;

        internal class Routine
        {
            internal MonoBehaviour owner;
            internal IEnumerator body;
            internal double due;
        }

        /// <summary>
        /// Runs the given seconds of frames. eachFrame, the host's physics step, runs after Start and
        /// before Update.
        /// </summary>
        public static void Run(float seconds, Action eachFrame = null)
        {
            for (int frame = (int)Math.Round(seconds / FrameSeconds); frame > 0; frame--)
            {
                Time.deltaTime = FrameSeconds * Time.timeScale;
                scaledClock += (double)FrameSeconds * Time.timeScale;
                inFrame = true;
                StartAll();
                eachFrame?.Invoke();
                foreach (MonoBehaviour behaviour in Running().Where(b => b.started))
                {
                    behaviour.Call("Update");
                }
                foreach (Routine routine in routines.ToArray())
                {
                    if (routine.due <= scaledClock + 1e-6)
                    {
                        routines.Remove(routine);
                        Step(routine);
                    }
                }
                inFrame = false;
                SceneManager.LoadPending();
            }
        }

        /// <summary>
        /// Start, once, for each running behaviour that has not had it: before its first Update.
        /// </summary>
        internal static void StartAll()
        {
            foreach (MonoBehaviour behaviour in Running().Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
        }

        static MonoBehaviour[] Running()
        {
            return Objects.Where(o => o.activeSelf).SelectMany(o => o.GetComponents()).OfType<MonoBehaviour>()
                .Where(b => b.enabled && b.awake).ToArray();
        }

        internal static void Step(Routine routine)
        {
            if (!Objects.Contains(routine.owner.gameObject) || !routine.body.MoveNext())
            {
                return;
            }
            WaitForSeconds wait = routine.body.Current as WaitForSeconds;
            routine.due = scaledClock + (wait == null ? 0 : wait.seconds);
            routines.Add(routine);
        }

        /// <summary>
        /// Awake once, then OnEnable on each activation, for the components of an active object;
        /// those of an inactive one wait.
        /// </summary>
        internal static void Wake(GameObject gameObject)
        {
            foreach (Component component in gameObject.GetComponents())
            {
                Wake(component);
            }
        }

        internal static void Wake(Component component)
        {
            MonoBehaviour behaviour = component as MonoBehaviour;
            if (behaviour == null || !component.gameObject.activeSelf)
            {
                return;
            }
            if (!behaviour.awake)
            {
                behaviour.awake = true;
                awaking = true;
                behaviour.Call("Awake");
                awaking = false;
            }
            if (behaviour.enabled)
            {
                behaviour.Call("OnEnable");
            }
        }

        internal static void Clear()
        {
            Objects.Clear();
            routines.Clear();
        }
    }
}

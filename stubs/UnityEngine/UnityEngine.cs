// A plain stand-in for the Unity engine, not Unity itself: only the members that the potion scripts call,
// plus Engine, GameObject's asset flag and Input.buttonDown, with which a host (example/) drives them.
// The renderer is the console: a line whenever an object is shown, hidden or destroyed, a sprite is set or a text changes.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        public override string ToString() => name;

        // Copies the object and its components, fields and all, into the scene as "<name>(Clone)".
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)") { active = original.active };
            copy.components.Clear();
            foreach (var component in original.components)
            {
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            // The rotation argument is ignored here, unlike Unity, which gives the clone that
            // rotation.
            copy.transform.position = position;
            return copy;
        }

        public static void Destroy(Object obj)
        {
            // Removal is immediate and a component passed in is left in place, unlike Unity, which
            // destroys either one after the current Update loop.
            if (Engine.scene.Remove(obj as GameObject)) Console.WriteLine(obj.name + " destroyed");
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new();
        internal bool active = true;

        // An asset (a prefab) stays out of the scene: it gets no messages and is only instantiated.
        public GameObject(string name, bool asset = false)
        {
            this.name = name;
            AddComponent<Transform>();
            if (!asset) Engine.scene.Add(this);
        }

        public Transform transform => GetComponent<Transform>();
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            Console.WriteLine(name + (value ? " shown" : " hidden"));
        }

        public static GameObject Find(string name) => Engine.scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        // Calls the method of that name, private ones too, on every behaviour of an active object, each started first.
        public void SendMessage(string methodName)
        {
            if (!activeInHierarchy) return;
            var received = false;
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                Engine.Start(behaviour);
                received |= behaviour.Call(methodName);
            }
            // A missing receiver throws here, unlike Unity, which by default only logs this error.
            if (!received) throw new MissingMethodException("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Transform parent;
    }

    public class MonoBehaviour : Component
    {
        public static void print(object message) => Console.WriteLine(message);

        public void StartCoroutine(IEnumerator routine) => Engine.Step(this, routine);

        public void StopAllCoroutines() => Engine.routines.RemoveAll(r => r.owner == this);

        internal bool Call(string methodName)
        {
            var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
            return method != null;
        }
    }

    // The host's loop: the scene, Start once per behaviour, Update each frame, and coroutines resumed in time.
    public static class Engine
    {
        public const float deltaTime = 0.02f;
        internal static readonly List<GameObject> scene = new();
        internal static readonly List<(MonoBehaviour owner, IEnumerator routine, float at)> routines = new();
        static readonly HashSet<MonoBehaviour> started = new();
        static float time;

        public static void Clear()
        {
            scene.Clear();
            routines.Clear();
            started.Clear();
            time = 0;
        }

        internal static void Start(MonoBehaviour behaviour)
        {
            if (started.Add(behaviour)) behaviour.Call("Start");
        }

        internal static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            routines.RemoveAll(r => r.routine == routine);
            if (routine.MoveNext()) routines.Add((owner, routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        public static void Frame()
        {
            time += deltaTime;
            var live = scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            live.ForEach(Start);
            foreach (var behaviour in live.Where(b => b.gameObject.activeInHierarchy)) behaviour.Call("Update");
            foreach (var r in routines.ToList().Where(r => r.at <= time)) if (routines.Contains(r)) Step(r.owner, r.routine);
            Input.buttonDown = -1;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z = 0) => (this.x, this.y, this.z) = (x, y, z);
    }

    public struct Quaternion
    {
        public static readonly Quaternion identity;
    }

    public class Sprite : Object { }

    public class SpriteRenderer : Component
    {
        Sprite current;

        public Sprite sprite
        {
            get => current;
            set { current = value; Console.WriteLine(gameObject.name + " shows " + value); }
        }
    }

    public class LineRenderer : Component
    {
        Vector3[] positions = new Vector3[2];

        public void SetPosition(int index, Vector3 position) => positions[index] = position;

        public void SetVertexCount(int count) => Array.Resize(ref positions, count);
    }

    public class Camera
    {
        public static readonly Camera main = new();

        /// <summary>
        /// Screen coordinates come back unchanged, unlike Unity, which converts them through the
        /// camera.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        public static int buttonDown = -1;

        public static bool GetMouseButtonDown(int button) => button == buttonDown;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        string current;

        public string text
        {
            get => current;
            set { current = value; Console.WriteLine(value.Replace("\n", " ")); }
        }
    }
}

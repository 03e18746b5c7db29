// Stand-in for the Unity engine, which cannot run here: only the members the scripts call, plus
// Engine, a frame runner that plays the engine's part (Start, FixedUpdate, Update, coroutines, Destroy).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public class Object {
        internal bool destroyed;

        public static T FindObjectOfType<T>() where T : Object => Engine.Live().OfType<T>().FirstOrDefault();

        // The array's element type is the given type, as the engine's is.
        public static Object[] FindObjectsOfType(Type type) {
            var found = Engine.Live().Where(type.IsInstanceOfType).ToArray();
            var array = Array.CreateInstance(type, found.Length);
            found.CopyTo(array, 0);
            return (Object[])array;
        }

        // Carried out at the end of the frame.
        public static void Destroy(Object obj) => Engine.destroying.Add(obj);
    }

    public class GameObject : Object {
        internal readonly List<Component> components = new List<Component>();
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject() {
            Engine.objects.Add(this);
            transform = AddComponent<Transform>();
        }

        public T AddComponent<T>() where T : Component, new() {
            var component = new T { gameObject = this };
            components.Add(component);
            // Only OnEnable is sent here, while Unity also calls Awake, before OnEnable.
            Engine.Send(component, "OnEnable");
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Only sets the flag, while Unity also sends OnDisable or OnEnable to the object's
        /// components.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component {
        /// <summary>
        /// Returns nothing, while Unity returns a Coroutine handle. In both, the first step runs at
        /// once.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Step(new Engine.Routine { owner = this, body = routine });
    }

    public class Transform : Component {
        Vector3 local;
        Transform _parent;
        public Vector3 eulerAngles;

        public Vector3 position {
            // Adds only the parent's position, while Unity also applies the parent's rotation and
            // scale.
            get => _parent == null ? local : _parent.position + local;
            set => local = _parent == null ? value : value - _parent.position;
        }

        // Keeps the world position, as the engine does.
        public Transform parent {
            get => _parent;
            set { var world = position; _parent = value; position = world; }
        }

        /// <summary>
        /// relativeTo is ignored and angles simply add up without wrapping, while Unity applies the
        /// turn in the given space and reports eulerAngles in 0 to 360.
        /// </summary>
        public void Rotate(Vector3 eulers, Space relativeTo) => eulerAngles = eulerAngles + eulers;
    }

    public class Camera : MonoBehaviour {
        public float orthographicSize = 5;
        /// <summary>
        /// Returns any camera, while Unity returns the first enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main => FindObjectOfType<Camera>();
    }

    public static class Screen {
        /// <summary>
        /// Fixed values, while Unity reports the real screen size.
        /// </summary>
        public static int width = 1920, height = 1080;
    }

    public class BoxCollider2D : Component {
        public Vector2 size = new Vector2(1, 1);
    }

    public class Material {
        Color? _color;
        public Color color { get => _color ?? default; set => _color = value; }

        public bool HasProperty(string name) => name == "_Color" && _color != null;
    }

    public class Renderer : Component {
        public Material material = new Material();
    }

    public class SpriteRenderer : Renderer {
        public Color color = Color.white;
    }

    public record struct Vector2(float x, float y);

    public record struct Vector3(float x, float y, float z) {
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public record struct Color(float r, float g, float b, float a) {
        public static Color white => new Color(1, 1, 1, 1);
        public static Color cyan => new Color(0, 1, 1, 1);
        public static Color magenta => new Color(1, 0, 1, 1);
    }

    public enum Space { World, Self }

    public static class Mathf {
        public static float Abs(float f) => Math.Abs(f);
        public static float Min(float a, float b) => Math.Min(a, b);
    }

    public static class Time {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Debug {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public class WaitForSeconds {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class WaitForEndOfFrame { }

    public class SerializeField : Attribute { }

    public abstract class PropertyAttribute : Attribute { }

    public static class Engine {
        internal class Routine {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
            public float due;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<Object> destroying = new HashSet<Object>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly HashSet<Component> started = new HashSet<Component>();
        static int frame;

        // Components of active GameObjects: only those are found and get messages.
        internal static List<Component> Live() => objects.Where(o => o.activeSelf).SelectMany(o => o.components).ToList();

        // Calls a message by name, private ones too.
        internal static void Send(Component component, string message) {
            if (component.gameObject.activeSelf && !component.destroyed)
                component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    ?.Invoke(component, null);
        }

        // Runs a coroutine to its next yield and notes what it waits for.
        internal static void Step(Routine routine) {
            routines.Remove(routine);
            if (routine.owner.destroyed || !routine.body.MoveNext())
                return;
            routine.frame = frame;
            routine.due = routine.body.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
            routines.Add(routine);
        }

        static void Resume(bool endOfFrame) {
            foreach (var routine in routines.Where(r => r.body.Current is WaitForEndOfFrame == endOfFrame
                && (endOfFrame || r.frame < frame && r.due <= Time.time)).ToList())
                Step(routine);
        }

        /// <summary>Plays one frame of the given length, in the engine's order.</summary>
        public static void RunFrame(float deltaTime) {
            frame++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            // FixedUpdate runs once per frame here, while Unity runs it on its fixed timestep,
            // zero or more times a frame.
            foreach (var message in new[] { "Start", "FixedUpdate", "Update" })
                foreach (var behaviour in Live().OfType<MonoBehaviour>())
                    if (message != "Start" || started.Add(behaviour))
                        Send(behaviour, message);
            Resume(false);
            Resume(true);
            foreach (var obj in destroying) {
                foreach (var component in obj is GameObject gameObject ? gameObject.components.ToList() : new List<Component> { (Component)obj }) {
                    Send(component, "OnDestroy");
                    component.destroyed = true;
                    component.gameObject.components.Remove(component);
                }
                obj.destroyed = true;
                objects.Remove(obj as GameObject);
            }
            destroying.Clear();
        }

        /// <summary>Empties the scene and resets the clock, for tests.</summary>
        public static void Clear() {
            objects.Clear();
            destroying.Clear();
            routines.Clear();
            started.Clear();
            Time.time = 0;
            frame = 0;
        }
    }
}

namespace UnityEngine.UI { }

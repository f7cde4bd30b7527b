// Plain stand-in for the Unity engine (UnityEngine, UnityEngine.Events, UnityEngine.Serialization), written for
// these scripts: only the members that src/, Play/ and Tests/ call. It keeps objects, their messages, coroutines,
// input and 2D box colliders as Unity does; it draws nothing and plays no sound (each sound is printed as a line).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName { get; set; }
        public string menuName { get; set; }
        public int order { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public readonly Type type;
        public RequireComponent(Type type) { this.type = type; }
    }

    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        public static void Destroy(Object obj) => Host.pending.Add(obj);
        /// <summary>
        /// Does nothing here, unlike Unity, which keeps the object alive when another scene is
        /// loaded.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }

        public static implicit operator bool(Object obj) => !(obj is null) && !obj.destroyed;
        public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => base.Equals(other);
        public override int GetHashCode() => base.GetHashCode();
    }

    public class Component : Object
    {
        internal int id;
        internal bool awoken, live, started;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public bool TryGetComponent<T>(out T component) => (component = GetComponent<T>()) != null;
        public T GetComponentInParent<T>() => GetComponent<T>() ?? (transform.parent == null ? default : transform.parent.GetComponentInParent<T>());
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get => isEnabled;
            set { isEnabled = value; Host.Sync(this); }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = this, routine = routine };
            Host.coroutines.Add(coroutine);
            Host.Resume(coroutine);
            return coroutine;
        }

        public void StopCoroutine(Coroutine coroutine) => Host.coroutines.Remove(coroutine);
    }

    public class ScriptableObject : Object { }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float wake;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (!components.Any(required.type.IsInstanceOfType))
                    AddComponent(required.type);
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            component.id = Host.nextId++;
            components.Add(component);
            Host.all.Add(component);
            Host.Sync(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            if (activeSelf == value)
                return;
            activeSelf = value;
            foreach (Component component in Tree().SelectMany(g => g.components).OrderBy(c => c.id).ToList())
                Host.Sync(component);
        }

        internal IEnumerable<GameObject> Tree() =>
            transform.children.ToList().SelectMany(child => child.gameObject.Tree()).Prepend(this);
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 localPosition;
        public Transform parent { get; private set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        /// <summary>
        /// The world rotation is the local one here: parent rotations are not combined, unlike
        /// Unity.
        /// </summary>
        public Quaternion rotation { get => localRotation; set => localRotation = value; }
        public Vector3 localScale { get; set; } = Vector3.one;

        public Vector3 position
        {
            // The world position is only the sum of the parents' local positions, so parent
            // rotation and scale do not move children, unlike Unity.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public void SetParent(Transform newParent) => SetParent(newParent, true);

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 world = position;
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
            if (worldPositionStays)
                position = world;
        }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero => default;

        public static float Distance(Vector2 a, Vector2 b) =>
            MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public override string ToString() => $"({x:0.##}, {y:0.##})";
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 one => new Vector3(1, 1, 1);
        public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        // Unity's order: about z, then x, then y (degrees).
        public static Quaternion Euler(float x, float y, float z)
        {
            float half = MathF.PI / 360;
            return Multiply(Multiply(new Quaternion(0, MathF.Sin(y * half), 0, MathF.Cos(y * half)),
                    new Quaternion(MathF.Sin(x * half), 0, 0, MathF.Cos(x * half))),
                new Quaternion(0, 0, MathF.Sin(z * half), MathF.Cos(z * half)));
        }

        static Quaternion Multiply(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        // Normalised linear blend along the shorter arc, for the tween stand-in.
        internal static Quaternion Blend(Quaternion a, Quaternion b, float t)
        {
            float s = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0 ? -t : t;
            var q = new Quaternion(a.x * (1 - t) + b.x * s, a.y * (1 - t) + b.y * s, a.z * (1 - t) + b.z * s, a.w * (1 - t) + b.w * s);
            float length = MathF.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
            return new Quaternion(q.x / length, q.y / length, q.z / length, q.w / length);
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white => new Color(1, 1, 1, 1);
        public static Color green => new Color(0, 1, 0, 1);
        public static Color red => new Color(1, 0, 0, 1);
    }

    public static class Mathf
    {
        public static float Clamp01(float value) => Math.Clamp(value, 0f, 1f);
    }

    public static class Random
    {
        static readonly System.Random source = new System.Random();
        /// <summary>
        /// NextDouble is below 1, so max itself is never returned, whereas Unity's float Range can
        /// return max.
        /// </summary>
        public static float Range(float min, float max) => min + (float)source.NextDouble() * (max - min);
    }

    public struct Keyframe
    {
        public float time, value;
        public Keyframe(float time, float value) { this.time = time; this.value = value; }
    }

    public class AnimationCurve
    {
        readonly Keyframe[] keys;
        public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }

        // Straight lines between the keys; flat before the first and after the last.
        public float Evaluate(float time)
        {
            if (keys.Length == 0)
                return 0;
            int next = Array.FindIndex(keys, k => k.time >= time);
            if (next <= 0)
                return keys[next < 0 ? keys.Length - 1 : 0].value;
            Keyframe a = keys[next - 1], b = keys[next];
            return a.value + (b.value - a.value) * (time - a.time) / (b.time - a.time);
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
    }

    public enum KeyCode { K, LeftAlt, LeftControl }

    public static class Input
    {
        internal static Vector3 mouse;
        internal static bool held, wasHeld;
        internal static KeyCode[] keys = { }, lastKeys = { };
        public static Vector3 mousePosition => mouse;
        /// <summary>
        /// Only button 0 is tracked, so any other button reads as never pressed, unlike Unity.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && held;
        public static bool GetMouseButtonDown(int button) => button == 0 && held && !wasHeld;
        public static bool GetMouseButtonUp(int button) => button == 0 && !held && wasHeld;
        public static bool GetKey(KeyCode key) => keys.Contains(key);
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key) && !lastKeys.Contains(key);
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// Takes the first live camera in creation order with no tag check, whereas Unity looks for
        /// an enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main => Host.all.OfType<Camera>().FirstOrDefault(c => c.live);

        // One screen unit is one world unit.
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public class Texture2D : Object { }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public enum CursorMode { Auto }

    public static class Cursor
    {
        static Texture2D current;

        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode)
        {
            if (ReferenceEquals(texture, current))
                return;
            current = texture;
            Console.WriteLine("Cursor: " + texture?.name);
        }
    }

    // The editor's scene view only: nothing is drawn here.
    public static class Gizmos
    {
        public static Color color { get; set; }
        public static void DrawWireSphere(Vector3 center, float radius) { }
    }

    public class Collider2D : Behaviour { }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        // Only a zero direction is cast in these scripts: every box that holds the point.
        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction) =>
            OverlapCircleAll(origin, 0).Select(c => new RaycastHit2D { collider = c }).ToArray();

        /// <summary>
        /// Only BoxCollider2D is found, and its size is used as set, without the transform's scale
        /// or rotation that Unity applies.
        /// </summary>
        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius) =>
            Host.all.OfType<BoxCollider2D>().Where(box =>
            {
                Vector2 center = box.transform.position;
                float dx = MathF.Max(MathF.Abs(point.x - center.x) - box.size.x / 2, 0);
                float dy = MathF.Max(MathF.Abs(point.y - center.y) - box.size.y / 2, 0);
                return box.live && dx * dx + dy * dy <= radius * radius;
            }).ToArray<Collider2D>();
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
        public int sortingOrder;
    }

    public class Animator : Behaviour
    {
        public float speed = 1;
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip) => Console.WriteLine($"{name} plays {clip?.name}");
        public void Stop() => Console.WriteLine($"{name} stopped");
    }

    // The stand-in's own host side, not Unity's API: Play/ and Tests/ run the game through it, a frame at a time.
    public static class Host
    {
        public const float FrameTime = 1 / 60f;
        internal static readonly List<Component> all = new List<Component>();
        internal static readonly List<Object> pending = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static Collider2D[] hovered = { };
        internal static int nextId;
        static float time;

        public static void Step(Vector2 mouse, bool button, params KeyCode[] keys)
        {
            Input.wasHeld = Input.held;
            Input.lastKeys = Input.keys;
            Input.mouse = mouse;
            Input.held = button;
            Input.keys = keys;
            time += FrameTime;

            Collider2D[] under = Physics2D.OverlapCircleAll(mouse, 0);
            foreach (Collider2D left in hovered.Except(under).Where(c => c))
                SendAll(left.gameObject, "OnMouseExit");
            foreach (Collider2D entered in under.Except(hovered))
                SendAll(entered.gameObject, "OnMouseEnter");
            hovered = under;

            foreach (Component component in all.ToList().Where(c => c.live && !c.started))
            {
                component.started = true;
                Send(component, "Start");
            }
            foreach (Component component in all.ToList().Where(c => c.live && c.started))
                Send(component, "Update");

            foreach (Coroutine coroutine in coroutines.ToList().Where(c => coroutines.Contains(c)))
            {
                if (!coroutine.owner || !coroutine.owner.gameObject.activeInHierarchy)
                    coroutines.Remove(coroutine);
                else if (coroutine.wake < time)
                    Resume(coroutine);
            }

            DG.Tweening.Tween.StepAll(FrameTime);

            foreach (Object obj in pending.ToList())
                Destroy(obj);
            pending.Clear();
        }

        // Awake once the object is first active, then OnEnable / OnDisable as it comes and goes.
        internal static void Sync(Component component)
        {
            bool active = !component.destroyed && component.gameObject.activeInHierarchy;
            if (active && !component.awoken)
            {
                component.awoken = true;
                Send(component, "Awake");
                active = component.gameObject.activeInHierarchy;
            }
            bool live = active && (!(component is Behaviour behaviour) || behaviour.enabled);
            if (live == component.live)
                return;
            component.live = live;
            Send(component, live ? "OnEnable" : "OnDisable");
        }

        internal static void Resume(Coroutine coroutine)
        {
            try
            {
                if (!coroutine.routine.MoveNext())
                    coroutines.Remove(coroutine);
                else
                    coroutine.wake = time + (coroutine.routine.Current is WaitForSeconds wait ? wait.seconds : 0);
            }
            catch (Exception e)
            {
                coroutines.Remove(coroutine);
                Console.WriteLine(e);
            }
        }

        static void Destroy(Object obj)
        {
            if (!(obj is GameObject gameObject) || !gameObject)
            {
                obj.destroyed = true;
                return;
            }
            gameObject.SetActive(false);
            foreach (GameObject g in gameObject.Tree())
            {
                foreach (Component component in g.components.Where(c => c.awoken))
                    Send(component, "OnDestroy");
                all.RemoveAll(g.components.Contains);
                g.destroyed = g.transform.destroyed = true;
                g.components.ForEach(c => c.destroyed = true);
            }
            gameObject.transform.SetParent(null);
        }

        static void SendAll(GameObject gameObject, string message) =>
            gameObject.components.ToList().ForEach(c => Send(c, message));

        // A message is called by reflection as Unity does; what it throws is printed and the frame goes on.
        static void Send(Component component, string message)
        {
            var key = (component.GetType(), message);
            if (!messages.TryGetValue(key, out MethodInfo method))
            {
                for (Type type = key.Item1; method == null && type != typeof(Component); type = type.BaseType)
                    method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
                messages[key] = method;
            }
            try
            {
                method?.Invoke(component, null);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException);
            }
        }
    }
}

namespace UnityEngine.Events
{
    // Listeners are added in Unity's inspector; none are in this scene.
    public class UnityEvent
    {
        public void Invoke() { }
    }
}

namespace UnityEngine.Serialization
{
    [AttributeUsage(AttributeTargets.Field)]
    public class FormerlySerializedAsAttribute : Attribute
    {
        /// <summary>
        /// The old name is dropped because nothing is deserialized here; Unity uses it to load data
        /// saved under the field's former name.
        /// </summary>
        public FormerlySerializedAsAttribute(string oldName) { }
    }
}

// Unity 引擎的替代品（不是 Unity）：只有脚本调用的成员，加上一个由宿主逐帧驱动的小循环，
// 代替 Unity 的引擎循环、物理、输入、渲染和声音设备。
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
#pragma warning disable CS0660, CS0661
    public class Object
    {
        public string name;
        internal bool destroyed;
        // 和 Unity 一样：已销毁的物体等于 null
        public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || (a is null || a.destroyed) && (b is null || b.destroyed);
        public static bool operator !=(Object a, Object b) => !(a == b);
        internal Object Copy() => (Object)MemberwiseClone();
        /// <summary>
        /// 复制物体和它的子物体；指向原物体内部的字段改指向副本
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(original, map);
            foreach (var c in map.Values.OfType<Component>())
            {
                for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                {
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (f.GetValue(c) is Object o && map.TryGetValue(o, out var m))
                        {
                            f.SetValue(c, m);
                        }
                    }
                }
            }
            copy.transform.SetParent(parent);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }
        private static GameObject CopyTree(GameObject g, Dictionary<Object, Object> map)
        {
            var copy = (GameObject)g.Copy();
            map[g] = copy;
            copy.components = new List<Component>();
            foreach (var c in g.components)
            {
                var k = (Component)c.Copy();
                k.gameObject = copy;
                if (k is MonoBehaviour m)
                {
                    m.awoke = m.started = false;
                }
                copy.components.Add(k);
                map[c] = k;
            }
            copy.transform = (Transform)map[g.transform];
            copy.transform.parent = null;
            copy.transform.children = new List<Transform>();
            foreach (var child in g.transform.children)
            {
                CopyTree(child.gameObject, map).transform.SetParent(copy.transform);
            }
            return copy;
        }
        /// <summary>
        /// 销毁物体和它的子物体
        /// </summary>
        public static void Destroy(Object o)
        {
            // Destruction happens at once here, and only a GameObject is accepted, because a
            // component fails the cast; Unity defers destruction to the end of the frame and also
            // destroys components.
            var g = (GameObject)o;
            (g.transform.parent?.children ?? PlayerLoop.Roots).Remove(g.transform);
            MarkDestroyed(g);
        }
        private static void MarkDestroyed(GameObject g)
        {
            g.destroyed = true;
            g.components.ForEach(c => c.destroyed = true);
            g.transform.children.ForEach(c => MarkDestroyed(c.gameObject));
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        public Transform transform;
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            PlayerLoop.Roots.Add(transform);
        }
        public void SetActive(bool value)
        {
            // Only flips the flag here; Unity would also send OnEnable or OnDisable.
            activeSelf = value;
        }
        public T AddComponent<T>() where T : Component, new()
        {
            // Awake waits for the next PlayerLoop.Frame here, whereas Unity runs it inside
            // AddComponent on an active object.
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoke, started;
        public void Invoke(string methodName, float time)
        {
            PlayerLoop.Invokes.Add((this, methodName, PlayerLoop.Now + time));
        }
    }

    public class Transform : Component
    {
        internal Transform parent;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion rotation;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public Vector3 position
        {
            // Adds parent positions only and ignores rotation and scale, unlike Unity's Transform.
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }
        public void SetParent(Transform p)
        {
            (parent?.children ?? PlayerLoop.Roots).Remove(this);
            parent = p;
            (p?.children ?? PlayerLoop.Roots).Add(this);
        }
        public void Rotate(Vector3 eulers)
        {
            rotation.eulerAngles += eulers;
        }
    }

    /// <summary>
    /// 宿主逐帧驱动的循环：Awake、Start、物理触发、Update、Invoke
    /// </summary>
    public static class PlayerLoop
    {
        internal static List<Transform> Roots = new List<Transform>();
        internal static List<(MonoBehaviour target, string method, double time)> Invokes = new List<(MonoBehaviour, string, double)>();
        private static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        internal static double Now;
        public static bool Running = true;
        /// <summary>
        /// 销毁当前场景的一切，开始一个空场景
        /// </summary>
        public static void NewScene()
        {
            Roots.ToList().ForEach(t => Object.Destroy(t.gameObject));
            Invokes.Clear();
            touching.Clear();
            Now = 0;
            Running = true;
            Input.ButtonHeld = Input.wasHeld = false;
        }
        internal static IEnumerable<GameObject> ActiveObjects(IEnumerable<Transform> level)
        {
            foreach (var t in level.ToList().Where(t => t.gameObject.activeSelf))
            {
                yield return t.gameObject;
                foreach (var g in ActiveObjects(t.children))
                {
                    yield return g;
                }
            }
        }
        private static bool Live(Component c) => !c.destroyed && c.gameObject.activeInHierarchy;
        private static void Send(Component c, string method, params object[] args)
        {
            c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, args);
        }
        /// <summary>
        /// 运行一帧
        /// </summary>
        public static void Frame()
        {
            var scripts = ActiveObjects(Roots).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (var s in scripts.Where(s => !s.awoke && Live(s)))
            {
                s.awoke = true;
                Send(s, "Awake");
            }
            foreach (var s in scripts.Where(s => !s.started && s.enabled && Live(s)))
            {
                s.started = true;
                Send(s, "Start");
            }
            Physics();
            foreach (var s in scripts.Where(s => s.started && s.enabled && Live(s)))
            {
                Send(s, "Update");
            }
            Now += Time.deltaTime;
            foreach (var i in Invokes.Where(i => i.time <= Now + 0.0001f).ToList())
            {
                Invokes.Remove(i);
                if (!i.target.destroyed)
                {
                    Send(i.target, i.method);
                }
            }
            Input.wasHeld = Input.ButtonHeld;
        }
        private static void Physics()
        {
            // Any two enabled colliders trigger here, with no Rigidbody2D or isTrigger needed, and
            // no OnTriggerEnter2D is sent, unlike Unity.
            var colliders = ActiveObjects(Roots).SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int a = 0; a < colliders.Count; a++)
            {
                for (int b = a + 1; b < colliders.Count; b++)
                {
                    if (colliders[a].Overlaps(colliders[b]))
                    {
                        now.Add((colliders[a], colliders[b]));
                    }
                }
            }
            foreach (var (a, b) in now)
            {
                Message(a, b, "OnTriggerStay2D");
            }
            foreach (var (a, b) in touching.Where(p => !now.Contains(p)))
            {
                Message(a, b, "OnTriggerExit2D");
            }
            touching = now;
        }
        private static void Message(Collider2D a, Collider2D b, string method)
        {
            a.gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(s => Send(s, method, b));
            b.gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(s => Send(s, method, a));
        }
    }

    public class Collider2D : Behaviour
    {
        // 以物体位置为中心的方框
        public Vector2 size;
        internal bool Overlaps(Collider2D o)
        {
            Vector3 p = transform.position, q = o.transform.position;
            return Math.Abs(p.x - q.x) * 2 < size.x + o.size.x && Math.Abs(p.y - q.y) * 2 < size.y + o.size.y;
        }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
        public void Set(float newX, float newY)
        {
            x = newX;
            y = newY;
        }
    }

    public struct Vector3
    {
        public float x, y, z;
        public static Vector3 forward => new Vector3(0, 0, 1);
        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
        public void Set(float newX, float newY, float newZ)
        {
            x = newX;
            y = newY;
            z = newZ;
        }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
    }

    public struct Quaternion
    {
        public Vector3 eulerAngles;
    }

    public struct Keyframe
    {
        public float time, value;
        public Keyframe(float time, float value)
        {
            this.time = time;
            this.value = value;
        }
    }

    public class AnimationCurve
    {
        private readonly Keyframe[] keys;
        public AnimationCurve(params Keyframe[] keys)
        {
            this.keys = keys;
        }
        /// <summary>
        /// 在关键帧之间线性取值，两端之外取端点的值
        /// </summary>
        public float Evaluate(float time)
        {
            for (int a = 1; a < keys.Length; a++)
            {
                if (time < keys[a].time)
                {
                    Keyframe k = keys[a - 1], l = keys[a];
                    // This is a straight-line blend; Unity's curves use each key's tangents.
                    return time <= k.time ? k.value : k.value + (l.value - k.value) * (time - k.time) / (l.time - k.time);
                }
            }
            return keys[^1].value;
        }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        /// <summary>
        /// Returns the first active camera here; Unity picks the enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main => PlayerLoop.ActiveObjects(PlayerLoop.Roots).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);
        /// <summary>
        /// 屏幕像素映射到正交视野中的世界坐标
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            float height = orthographicSize * 2, width = height * Screen.width / Screen.height;
            // The result's z is p.z itself and camera rotation is ignored, whereas Unity treats
            // p.z as the distance from the camera.
            return new Vector3(c.x + (p.x / Screen.width - 0.5f) * width, c.y + (p.y / Screen.height - 0.5f) * height, p.z);
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1080 by 1920 here; Unity reports the real window size.
        /// </summary>
        public static int width = 1080, height = 1920;
    }

    public static class Time
    {
        /// <summary>
        /// Fixed here, so every frame advances exactly 0.02 seconds; in Unity it varies from frame
        /// to frame.
        /// </summary>
        public static float deltaTime = 0.02f;
    }

    public static class Input
    {
        // 宿主设置：鼠标的屏幕像素位置，左键是否按住
        public static Vector3 mousePosition;
        public static bool ButtonHeld;
        internal static bool wasHeld;
        /// <summary>
        /// The button number is ignored here, unlike in Unity, so every button reads the same held
        /// flag.
        /// </summary>
        public static bool GetMouseButton(int button) => ButtonHeld;
        public static bool GetMouseButtonDown(int button) => ButtonHeld && !wasHeld;
        public static bool GetMouseButtonUp(int button) => !ButtonHeld && wasHeld;
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();
        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
        /// <summary>
        /// The maximum is never returned here, though Unity's float Range can return it.
        /// </summary>
        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (float)random.NextDouble() * (maxInclusive - minInclusive);
    }

    public static class Mathf
    {
        public static int Clamp(int value, int min, int max) => value < min ? min : value > max ? max : value;
    }

    public class Logger
    {
        public bool logEnabled = true;
    }

    public static class Debug
    {
        public static Logger unityLogger = new Logger();
        public static void Log(object message)
        {
            if (unityLogger.logEnabled)
            {
                Console.WriteLine(message);
            }
        }
    }

    public class TextAsset : Object
    {
        public string text;
        public override string ToString() => text;
    }

    public static class Resources
    {
        /// <summary>
        /// 读取程序旁边的 Resources/名字.json
        /// </summary>
        public static Object Load(string path)
        {
            // Reads a .json file from disk on every call, unlike Unity, which loads assets from
            // Resources folders built into the game.
            return new TextAsset { text = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json")) };
        }
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
    }

    public class AudioClip : Object
    {
    }

    // 声音设备：播放就是打印声音的名字
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public void Play()
        {
            Console.WriteLine("♪ " + clip.name);
        }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            Console.WriteLine("♪ " + clip.name);
        }
    }

    public static class Application
    {
        public static void Quit()
        {
            // Only clears Running, which the example's read loop checks; Unity would close the
            // player.
            PlayerLoop.Running = false;
        }
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public class SerializeField : Attribute
    {
    }
}

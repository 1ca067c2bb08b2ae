// Stand-in for the Unity engine, which can't run here: not Unity, only the members that the scripts in src/ call,
// plus 引擎, through which the host runs frames and loads scenes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// 引擎: 场景 holds the scene's root objects; a frame runs the behaviours and then a pending LoadScene through 场景构建器.
    /// </summary>
    public static class 引擎
    {
        public static readonly List<GameObject> 场景 = new List<GameObject>();
        public static Action<string> 场景构建器;
        public static bool 已退出;
        internal static readonly List<GameObject> 待销毁 = new List<GameObject>();
        internal static string 待加载场景;

        static IEnumerable<GameObject> 展开(GameObject g) =>
            g.activeSelf ? g.transform.子物体.SelectMany(c => 展开(c.gameObject)).Prepend(g) : Enumerable.Empty<GameObject>();

        /// <summary>The scene's active objects, parents before their children.</summary>
        public static List<GameObject> 活动物体 => 场景.SelectMany(展开).ToList();

        public static void 加载(string 名称)
        {
            场景.Clear();
            待加载场景 = null;
            场景构建器(名称);
        }

        /// <summary>One frame; 输入, the host's click, comes as the engine's input does: after Start, before Update.</summary>
        public static void 运行一帧(float 帧时长, Action 输入 = null)
        {
            Time.deltaTime = 帧时长;
            var 行为 = 活动物体.SelectMany(g => g.组件.OfType<MonoBehaviour>()).ToList();
            var 新的 = 行为.Where(b => !b.已开始).ToList();
            新的.ForEach(b => b.已开始 = true);
            新的.ForEach(b => 调用(b, "Awake"));
            新的.ForEach(b => 调用(b, "Start"));
            输入?.Invoke();
            行为.ForEach(b => 调用(b, "Update"));
            foreach (var g in 待销毁)
            {
                if (g.transform.parent == null) 场景.Remove(g); else g.transform.parent.子物体.Remove(g.transform);
            }
            待销毁.Clear();
            if (待加载场景 != null) 加载(待加载场景);
        }

        static void 调用(MonoBehaviour b, string 方法)
        {
            try
            {
                b.GetType().GetMethod(方法, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, null);
            }
            catch (TargetInvocationException e)
            {
                // as the engine does, an exception in a script is logged and the frame goes on
                Console.Error.WriteLine(e.InnerException);
            }
        }
    }

    public class Object
    {
        public string name;

        /// <summary>
        /// Component copies are shallow and keep 已开始 from the original. A copy of a started object
        /// therefore never gets Awake or Start here, and other copies get them on the next frame.
        /// Unity instead runs Awake during Instantiate and points references into the copied
        /// hierarchy at the copy.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Transform parent = null)
        {
            var 副本 = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf };
            foreach (var c in original.组件.Skip(1))
            {
                var 组件 = (Component)c.MemberwiseClone();
                组件.gameObject = 副本;
                副本.组件.Add(组件);
            }
            foreach (var 子 in original.transform.子物体) Instantiate(子.gameObject, 副本.transform);
            if (parent != null) 副本.transform.SetParent(parent);
            return 副本;
        }

        public static void Destroy(GameObject obj) => 引擎.待销毁.Add(obj);
    }

    public class GameObject : Object
    {
        public string tag;
        public bool activeSelf = true;
        internal readonly List<Component> 组件 = new List<Component>();

        // every object here is a UI object, so its transform is a RectTransform
        public Transform transform { get; }

        public GameObject(string name = "")
        {
            this.name = name;
            transform = AddComponent<RectTransform>();
            引擎.场景.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            组件.Add(c);
            return c;
        }

        public T GetComponent<T>() => 组件.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Only sets the flag; Unity also calls OnEnable or OnDisable.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        /// <summary>
        /// An undefined tag gives an empty array here, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => 引擎.活动物体.Where(g => g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool 已开始;
        public static void print(object message) => Debug.Log(message);
    }

    public class Transform : Component
    {
        internal readonly List<Transform> 子物体 = new List<Transform>();
        public Transform parent { get; private set; }
        public int childCount => 子物体.Count;
        public Transform GetChild(int index) => 子物体[index];
        /// <summary>
        /// A root object has no parent here and throws, unlike Unity, which gives its index among
        /// the root objects.
        /// </summary>
        public int GetSiblingIndex() => parent.子物体.IndexOf(this);

        public void SetParent(Transform p)
        {
            // SetParent(null) throws here, where Unity moves the object to the scene root.
            if (parent == null) 引擎.场景.Remove(gameObject); else parent.子物体.Remove(this);
            parent = p;
            p.子物体.Add(this);
        }
    }

    public class RectTransform : Transform
    {
        public Vector3 anchoredPosition;
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public static class Application
    {
        static string 数据目录 = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
        public static string persistentDataPath { get => Directory.CreateDirectory(数据目录).FullName; set => 数据目录 = value; }
        public static void Quit() => 引擎.已退出 = true;
    }

    public static class Random
    {
        static readonly System.Random 随机 = new System.Random();
        public static int Range(int min, int max) => 随机.Next(min, max);
        public static float Range(float min, float max) => min + (float)随机.NextDouble() * (max - min);
    }

    public static class Time
    {
        public static float deltaTime;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Slider : Component
    {
        public enum Direction { LeftToRight, RightToLeft }
        public float value;
        public Direction direction;
    }

    public class Scrollbar : Component
    {
        public float value;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => 引擎.待加载场景 = sceneName;
    }
}

namespace TMPro { }

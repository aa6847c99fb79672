// Unity 引擎的替身（stand-in for the Unity engine）：场景与帧循环、存档、输入、声音、动画、碰撞体与 UI，只有游戏脚本和宿主用到的成员
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory for one run, unlike Unity's PlayerPrefs, which keeps them
        /// between runs.
        /// </summary>
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue) => prefs.TryGetValue(key, out object v) ? (int)v : defaultValue;
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static float GetFloat(string key, float defaultValue) => prefs.TryGetValue(key, out object v) ? (float)v : defaultValue;
        public static void SetFloat(string key, float value) => prefs[key] = value;
    }

    public static class Application
    {
        // 这里没有浏览器：只打印网址
        public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);
    }

    public static class Input
    {
        // 宿主设置的输入轴（Horizontal、Vertical），-1 到 1
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        /// <summary>
        /// An axis that was never set returns 0 here, unlike Unity, which throws for an axis not
        /// defined in its input settings; values are used as given, with none of Unity's smoothing.
        /// </summary>
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0;
    }

    // 没有声音：只记下是否在播放
    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    // 没有动画：只记下参数
    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;
    }

    // 碰撞按圆判断：半径为 size 较大一边的一半
    public class Collider2D : Behaviour
    {
        public Vector2 size = new Vector2(1, 1);
        internal float radius => Math.Max(size.x, size.y) / 2;
    }

    public class CapsuleCollider2D : Collider2D { }

    public class BoxCollider2D : Collider2D { }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Slider : Behaviour
    {
        public float maxValue;
        public float value;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // 宿主登记的场景：编号 -> 搭建该场景的物体
        public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        // 当前场景里的物体
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour, string, float)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static readonly List<(GameObject, float)> destroys = new List<(GameObject, float)>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        /// <summary>
        /// 清空场景，搭建宿主登记的第 sceneBuildIndex 个场景
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            objects.Clear();
            invokes.Clear();
            destroys.Clear();
            touching.Clear();
            scenes[sceneBuildIndex]();
        }

        /// <summary>
        /// 运行一帧：Awake、Start、Update，到时的 Invoke 与 Destroy，然后 OnTriggerEnter2D
        /// </summary>
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            GameObject[] active = objects.Where(o => o.activeSelf).ToArray();
            foreach (MonoBehaviour b in active.SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => !b.awoken).ToArray())
            {
                b.awoken = true;
                b.Send("Awake");
            }
            foreach (MonoBehaviour b in active.SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled && !b.started).ToArray())
            {
                b.started = true;
                b.Send("Start");
            }
            foreach (MonoBehaviour b in active.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray())
            {
                if (b.enabled && b.started && b.gameObject.activeSelf && !b.gameObject.destroyed)
                    b.Send("Update");
            }
            foreach ((MonoBehaviour, string, float) call in invokes.Where(i => i.Item3 <= Time.time).ToArray())
            {
                invokes.Remove(call);
                if (!call.Item1.gameObject.destroyed)
                    call.Item1.Send(call.Item2);
            }
            foreach ((GameObject, float) d in destroys.Where(d => d.Item2 <= Time.time).ToArray())
            {
                destroys.Remove(d);
                d.Item1.destroyed = true;
                objects.RemoveAll(o => o == d.Item1 || o.transform.parent == d.Item1.transform);
            }
            Collider2D[] colliders = objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<Collider2D>()).Where(c => c.enabled).ToArray();
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Length; i++)
            {
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    // Any two enabled colliders that are close enough trigger here; Unity only
                    // sends OnTriggerEnter2D when one collider is a trigger and a Rigidbody2D is
                    // involved.
                    if (!a.enabled || !b.enabled || Vector2.Distance(a.transform.position, b.transform.position) >= a.radius + b.radius)
                        continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b)))
                        continue;
                    foreach (MonoBehaviour s in a.gameObject.components.OfType<MonoBehaviour>())
                        s.Send("OnTriggerEnter2D", b);
                    foreach (MonoBehaviour s in b.gameObject.components.OfType<MonoBehaviour>())
                        s.Send("OnTriggerEnter2D", a);
                }
            }
            touching = now;
        }
    }
}

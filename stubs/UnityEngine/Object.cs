// Unity 引擎的替身（stand-in for the Unity engine）：对象、组件与脚本，只有游戏脚本和宿主（example、tests）用到的成员
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// 复制物体及其组件的公开字段；指向原物体自身（GameObject、Transform、组件）的字段改指复制品
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject orig = original as GameObject;
            GameObject copy = new GameObject(orig.name);
            copy.tag = orig.tag;
            copy.SetActive(orig.activeSelf);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            // Starting at 1 skips the Transform the constructor already added. Only public fields
            // are copied and children are not cloned, while Unity also copies private serialized
            // fields and the whole hierarchy.
            for (int i = 1; i < orig.components.Count; i++)
            {
                Component c = (Component)Activator.CreateInstance(orig.components[i].GetType());
                c.gameObject = copy;
                copy.components.Add(c);
            }
            for (int i = 1; i < orig.components.Count; i++)
            {
                foreach (FieldInfo f in orig.components[i].GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    object value = f.GetValue(orig.components[i]);
                    if (value == orig)
                        value = copy;
                    else if (value is Component c && c.gameObject == orig)
                        value = copy.components[orig.components.IndexOf(c)];
                    f.SetValue(copy.components[i], value);
                }
            }
            return copy as T;
        }

        /// <summary>
        /// t 秒（游戏时间）后把物体移出场景
        /// </summary>
        public static void Destroy(Object obj, float t = 0)
        {
            // Only GameObjects can be destroyed here, since the cast throws on a component;
            // Unity's Destroy can also remove a single component.
            SceneManager.destroys.Add(((GameObject)obj, Time.time + t));
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        public bool activeSelf { get; private set; } = true;
        internal List<Component> components = new List<Component>();
        internal bool destroyed;

        /// <summary>
        /// asset 为 true 时是预制体（模板）：不在场景里，不运行，只有它的复制品运行
        /// </summary>
        public GameObject(string name, bool asset = false)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            if (!asset)
                SceneManager.objects.Add(this);
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return SceneManager.objects.Where(o => o.activeSelf && o.tag == tag).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Transform parent;
        public Vector3 right => rotation * new Vector3(1, 0);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        /// <summary>
        /// time 秒（游戏时间，随 Time.timeScale）后调用本脚本的 methodName 方法
        /// </summary>
        public void Invoke(string methodName, float time)
        {
            SceneManager.invokes.Add((this, methodName, Time.time + time));
        }

        public static void print(object message)
        {
            Console.WriteLine(message);
        }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal void Send(string methodName, params object[] args)
        {
            (Type, string) key = (GetType(), methodName);
            if (!methods.TryGetValue(key, out MethodInfo m))
                methods[key] = m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : args, null);
        }
    }
}

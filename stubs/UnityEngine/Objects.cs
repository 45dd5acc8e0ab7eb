// Stand-in for Unity: objects, components and scripts, with only the members the scripts in src/ call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        internal virtual bool dropped => false;

        /// <summary>True when the object is not null and its scene has not been dropped.</summary>
        public static implicit operator bool(Object o) => o is not null && !o.dropped;
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool wasDropped;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        internal override bool dropped => wasDropped;

        public void SetActive(bool value) => activeSelf = value;

        /// <summary>The host's part: makes the component, ties it to this object and hands it to the engine.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this, name = name };
            components.Add(component);
            if (component is MonoBehaviour script)
                Engine.Add(script);
            return component;
        }

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        internal override bool dropped => gameObject.dropped;
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>Runs the routine at once up to its first yield; the engine resumes it later.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine(this, routine);
            coroutine.Step();
            Engine.Add(coroutine);
            return coroutine;
        }

        /// <summary>Calls the method of that name, public or not, time seconds later.</summary>
        public void Invoke(string methodName, float time) => Engine.Invoke(this, methodName, Time.time + time);
    }

    public class SpriteRenderer : Component
    {
        public int sortingOrder { get; set; }
    }

    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class SerializeField : System.Attribute
    {
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static void DeleteAll() => values.Clear();
        public static int GetInt(string key, int defaultValue) => values.TryGetValue(key, out int value) ? value : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void Save() { }
    }

    public static class Debug
    {
        public static void Log(object message) => System.Console.WriteLine(message);
    }

    public static class Application
    {
        /// <summary>Prints a line and ends the Engine.Run in progress.</summary>
        public static void Quit()
        {
            System.Console.WriteLine("Application.Quit");
            Engine.quit = true;
        }
    }
}

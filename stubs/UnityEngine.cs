// Stand-in for the Unity engine (UnityEngine), which cannot be had here. It holds only the members
// that the project's scripts, the example and the tests call, and does their real work: game
// objects with components, activation through the hierarchy, positions through the parent,
// SendMessage by method name, and the frame loop (EngineLoop), which is the host's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class GameObject
    {
        public string name;
        readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
        }

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            if (component is MonoBehaviour behaviour)
            {
                EngineLoop.Add(behaviour);
            }
            return component;
        }

        internal void RemoveComponent(Component component)
        {
            components.Remove(component);
            if (component is MonoBehaviour behaviour)
            {
                EngineLoop.Remove(behaviour);
            }
        }

        /// <summary>
        /// Calls the method of that name, private ones included, on every component that has one,
        /// with the value as its argument when it takes one. Without a receiver it throws
        /// MissingMethodException unless told not to require one; a method that takes a value, sent
        /// none, is refused with an ArgumentException and not called.
        /// </summary>
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool received = false;
            foreach (var component in components.ToArray())
            {
                var method = component.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length <= 1);
                if (method == null)
                {
                    continue;
                }
                var parameters = method.GetParameters();
                if (parameters.Length == 1 && value == null)
                {
                    throw new ArgumentException(methodName + " needs a value");
                }
                object argument = value;
                if (parameters.Length == 1 && value is IConvertible && !parameters[0].ParameterType.IsInstanceOfType(value))
                {
                    argument = Convert.ChangeType(value, parameters[0].ParameterType, CultureInfo.InvariantCulture);
                }
                method.Invoke(component, parameters.Length == 0 ? null : new[] { argument });
                received = true;
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                throw new MissingMethodException(name, methodName);
            }
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        internal bool removed;
    }

    /// <summary>Position only: no rotation or scale.</summary>
    public class Transform : Component, IEnumerable
    {
        readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 localPosition;

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        /// <summary>Setting the parent keeps the world position, as in Unity.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                var world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public IEnumerator GetEnumerator() => children.GetEnumerator();
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z = 0)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.#}, {1:0.#}, {2:0.#})", x, y, z);
    }

    public static class Mathf
    {
        /// <summary>Halves round to the even number, as in Unity.</summary>
        public static int RoundToInt(float f) => (int)Math.Round(f);
        public static float Min(float a, float b) => Math.Min(a, b);
        public static float Max(float a, float b) => Math.Max(a, b);
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public class Canvas : Behaviour
    {
        public float scaleFactor = 1;
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1;
    }

    /// <summary>
    /// The host's frame loop. RunFrame advances Time by the frame's length, calls Start (private or
    /// public) once on every behaviour whose object is active in the hierarchy, then Update on each
    /// that is started and still active, in the order the components were created. Behaviours added
    /// during a frame start on the next.
    /// </summary>
    public static class EngineLoop
    {
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static double elapsed;

        internal static void Add(MonoBehaviour behaviour) => behaviours.Add(behaviour);
        internal static void Remove(MonoBehaviour behaviour)
        {
            behaviour.removed = true;
            behaviours.Remove(behaviour);
        }

        /// <summary>Forgets every behaviour and sets the clock back to 0, for a new scene.</summary>
        public static void Reset()
        {
            behaviours.Clear();
            elapsed = 0;
            Time.time = 0;
            Time.deltaTime = 0;
        }

        public static void RunFrame(float seconds)
        {
            elapsed += seconds;
            Time.time = (float)elapsed;
            Time.deltaTime = seconds;
            var frame = behaviours.ToArray();
            foreach (var behaviour in frame.Where(b => !b.started && b.gameObject.activeInHierarchy))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (var behaviour in frame)
            {
                if (behaviour.started && !behaviour.removed && behaviour.gameObject.activeInHierarchy)
                {
                    Call(behaviour, "Update");
                }
            }
        }

        static void Call(MonoBehaviour behaviour, string name)
        {
            var key = (behaviour.GetType(), name);
            if (!methods.TryGetValue(key, out var method))
            {
                method = methods[key] = key.Item1.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            }
            method?.Invoke(behaviour, null);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Stand-in: the scripts import this namespace and call nothing in it.</summary>
    public static class SceneManager { }
}

// A plain stand-in for the Unity engine: only the members that src/ calls, plus the hooks a host
// needs to build a scene and step its frames (PlayerLoop, and the Input state it sets).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject
    {
        public string name;

        /// <summary>
        /// Any string can be set as a tag here; Unity throws when the tag is not defined in the
        /// project's tag list.
        /// </summary>
        public string tag = "Untagged";

        public readonly Transform transform;

        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            this.transform = new Transform();
            this.transform.gameObject = this;
            PlayerLoop.objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;

        /// <summary>
        /// Only the flag changes here; Unity's SetActive also sends OnEnable or OnDisable to the
        /// object's behaviours.
        /// </summary>
        public void SetActive(bool value)
        {
            this.activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            this.components.Add(component);
            // Awake runs at once even on an inactive object, whereas Unity delays Awake until the
            // object is first active.
            PlayerLoop.Send(component, "Awake", null);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in this.components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        /// <summary>
        /// Calls the method of that name, public or private, on every component that has it.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            // A component with no such method is skipped silently, whereas Unity's SendMessage by
            // default logs an error when no component receives the message.
            foreach (Component component in this.components.ToArray())
            {
                PlayerLoop.Send(component, methodName, value);
            }
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return this.gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return this.gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            PlayerLoop.Resume(routine);
        }
    }

    public class Collider : Component
    {
    }

    /// <summary>
    /// Position only: the world position is the parent's position plus localPosition.
    /// </summary>
    public class Transform : Component
    {
        /// <summary>
        /// Assigning parent keeps localPosition, so the world position shifts with the new parent;
        /// Unity's parent setter keeps the world position instead.
        /// </summary>
        public Transform parent;

        public Vector3 localPosition;

        public Vector3 position
        {
            get { return this.parent == null ? this.localPosition : this.parent.position + this.localPosition; }
            set
            {
                Vector3 origin = this.parent == null ? new Vector3(0f, 0f, 0f) : this.parent.position;
                this.localPosition = new Vector3(value.x - origin.x, value.y - origin.y, value.z - origin.z);
            }
        }
    }

    /// <summary>
    /// The host's frame loop: Start once, then Update, on each enabled MonoBehaviour of an active
    /// object, then the coroutines that are due.
    /// </summary>
    public static class PlayerLoop
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();

        private static readonly List<KeyValuePair<IEnumerator, float>> waiting = new List<KeyValuePair<IEnumerator, float>>();

        /// <summary>
        /// Forgets the last scene's objects, coroutines, clock, input and prefs.
        /// </summary>
        public static void Clear()
        {
            PlayerLoop.objects.Clear();
            PlayerLoop.waiting.Clear();
            Time.time = 0f;
            Time.deltaTime = 0f;
            Input.touches = new Touch[0];
            Input.axes.Clear();
            Input.mousePosition = new Vector3(0f, 0f, 0f);
            PlayerPrefs.values.Clear();
        }

        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            foreach (GameObject gameObject in PlayerLoop.objects.ToArray())
            {
                foreach (Component component in gameObject.components.ToArray())
                {
                    MonoBehaviour behaviour = component as MonoBehaviour;
                    // Only the object's own flag is checked, so a child of an inactive parent
                    // still updates; Unity stops updating children of an inactive parent.
                    if (behaviour != null && behaviour.enabled && gameObject.activeSelf)
                    {
                        if (!behaviour.started)
                        {
                            behaviour.started = true;
                            PlayerLoop.Send(behaviour, "Start", null);
                        }
                        PlayerLoop.Send(behaviour, "Update", null);
                    }
                }
            }
            foreach (KeyValuePair<IEnumerator, float> entry in PlayerLoop.waiting.ToArray())
            {
                if (Time.time >= entry.Value)
                {
                    PlayerLoop.waiting.Remove(entry);
                    PlayerLoop.Resume(entry.Key);
                }
            }
        }

        internal static void Resume(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                WaitForSeconds wait = routine.Current as WaitForSeconds;
                PlayerLoop.waiting.Add(new KeyValuePair<IEnumerator, float>(routine, Time.time + (wait == null ? 0f : wait.seconds)));
            }
        }

        internal static void Send(Component component, string methodName, object value)
        {
            MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
            {
                method.Invoke(component, method.GetParameters().Length == 0 ? null : new object[] { value });
            }
        }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }

        public static float deltaTime { get; internal set; }
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended
    }

    public struct Touch
    {
        public TouchPhase phase;
    }

    /// <summary>
    /// Input state that the host sets before a frame.
    /// </summary>
    public static class Input
    {
        public static Touch[] touches = new Touch[0];

        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static Vector3 mousePosition;

        public static int touchCount
        {
            get { return Input.touches.Length; }
        }

        public static Touch GetTouch(int index)
        {
            return Input.touches[index];
        }

        public static float GetAxis(string axisName)
        {
            float value;
            return Input.axes.TryGetValue(axisName, out value) ? value : 0f;
        }
    }

    /// <summary>
    /// Kept in memory for the life of the process.
    /// </summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static void SetInt(string key, int value)
        {
            PlayerPrefs.values[key] = value;
        }

        public static int GetInt(string key, int defaultValue)
        {
            int value;
            return PlayerPrefs.values.TryGetValue(key, out value) ? value : defaultValue;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Mathf
    {
        public const float Deg2Rad = (float)Math.PI / 180f;

        public static float Clamp(float value, float min, float max)
        {
            return Math.Min(Math.Max(value, min), max);
        }
    }

    public struct Vector3
    {
        public float x;

        public float y;

        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public override string ToString()
        {
            return "(" + this.x + ", " + this.y + ", " + this.z + ")";
        }
    }

    /// <summary>
    /// This Color has no alpha channel, unlike Unity's, and it prints as RGB instead of Unity's
    /// RGBA form.
    /// </summary>
    public struct Color
    {
        public float r;

        public float g;

        public float b;

        public Color(float r, float g, float b)
        {
            this.r = r;
            this.g = g;
            this.b = b;
        }

        public static Color red
        {
            get { return new Color(1f, 0f, 0f); }
        }

        public static Color cyan
        {
            get { return new Color(0f, 1f, 1f); }
        }

        public static Color black
        {
            get { return new Color(0f, 0f, 0f); }
        }

        public override string ToString()
        {
            return "RGB(" + this.r + ", " + this.g + ", " + this.b + ")";
        }
    }

    /// <summary>
    /// A perspective camera looking along +z from its position, with a vertical field of view of
    /// 60 degrees on a screen of a fixed pixel size.
    /// </summary>
    public class Camera : Behaviour
    {
        /// <summary>
        /// The screen size is fixed here, whereas Unity takes it from the actual display or window.
        /// </summary>
        public const float pixelWidth = 1920f;

        public const float pixelHeight = 1080f;

        private static readonly float halfHeight = (float)Math.Tan(30.0 * Math.PI / 180.0);

        private static readonly float halfWidth = Camera.halfHeight * Camera.pixelWidth / Camera.pixelHeight;

        public static Camera main
        {
            get
            {
                foreach (GameObject gameObject in PlayerLoop.objects)
                {
                    if (gameObject.tag == "MainCamera" && gameObject.activeSelf)
                    {
                        return gameObject.GetComponent<Camera>();
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// The point p.z units in front of the camera on the ray through pixel (p.x, p.y).
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float x = (position.x / Camera.pixelWidth * 2f - 1f) * Camera.halfWidth * position.z;
            float y = (position.y / Camera.pixelHeight * 2f - 1f) * Camera.halfHeight * position.z;
            return this.transform.position + new Vector3(x, y, position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 eye = this.transform.position;
            float z = position.z - eye.z;
            float x = ((position.x - eye.x) / (Camera.halfWidth * z) + 1f) / 2f * Camera.pixelWidth;
            float y = ((position.y - eye.y) / (Camera.halfHeight * z) + 1f) / 2f * Camera.pixelHeight;
            return new Vector3(x, y, z);
        }
    }

    public class Animator : Behaviour
    {
        private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            this.bools[name] = value;
        }

        public bool GetBool(string name)
        {
            bool value;
            return this.bools.TryGetValue(name, out value) && value;
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            this.isPlaying = true;
        }

        public void Stop()
        {
            this.isPlaying = false;
        }
    }

    public class TextMesh : Component
    {
        public string text;

        public Color color;
    }
}

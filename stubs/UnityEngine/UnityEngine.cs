// A plain stand-in for the Unity engine, written from how the scripts in src/ call it: no
// rendering, physics, raycasts, tags, layers or serialisation. The host (example/) builds the
// scene, sets Input, Time and Screen each frame and sends the messages.
using System;
using System.Collections.Generic;
using System.Linq;
using N = System.Numerics;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// Only null is false here. In Unity, a destroyed object also tests false.
        /// </summary>
        public static implicit operator bool(Object o) => o != null;
        public static T FindObjectOfType<T>() where T : Component => GameObject.scene.SelectMany(o => o.components).OfType<T>().FirstOrDefault();
    }

    public class GameObject : Object
    {
        // The objects of the loaded scene.
        public static List<GameObject> scene = new List<GameObject>();
        public string name;
        public readonly List<Component> components = new List<Component>();
        public readonly Transform transform;
        public Renderer renderer => GetComponent<Renderer>();
        public GameObject(string name)
        {
            this.name = name;
            scene.Add(this);
            transform = AddComponent<Transform>();
        }
        public static GameObject Find(string name) => scene.FirstOrDefault(o => o.name == name);
        public T AddComponent<T>() where T : Component, new()
        {
            // Unlike Unity, which calls Awake on a script as soon as it is added to an active
            // object, this stub calls nothing; Awake and Start reach scripts only through
            // Application.Load.
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
        // Calls the message on each script of this object that declares it.
        public void SendMessage(string message)
        {
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
            {
                // GetMethod with these arguments finds only public parameterless methods, so
                // private handlers are skipped. Unity, by contrast, calls private ones too, and by
                // default it reports an error when no script receives the message, whereas this
                // stub stays silent.
                System.Reflection.MethodInfo method = script.GetType().GetMethod(message, Type.EmptyTypes);
                if (method != null)
                {
                    ((Action) method.CreateDelegate(typeof(Action), script))();
                }
            }
        }
        public static void SendToScene(string message)
        {
            foreach (GameObject o in scene.ToList())
            {
                o.SendMessage(message);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public Rigidbody rigidbody => gameObject.GetComponent<Rigidbody>();
        public Component[] GetComponentsInChildren(Type type) =>
            GameObject.scene.Where(o => o.transform.IsUnder(transform)).SelectMany(o => o.components).Where(type.IsInstanceOfType).ToArray();
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour { }

    public class Transform : Component
    {
        public Transform parent;
        public Vector3 position = new Vector3(0, 0, 0);
        public Quaternion rotation = new Quaternion(N.Quaternion.Identity);
        public Vector3 up => rotation * Vector3.up;
        public Vector3 eulerAngles
        {
            get
            {
                N.Quaternion q = rotation.value;
                double pitch = Math.Asin(Math.Clamp(2 * (q.W * q.X - q.Y * q.Z), -1, 1));
                double yaw = Math.Atan2(2 * (q.W * q.Y + q.X * q.Z), 1 - 2 * (q.X * q.X + q.Y * q.Y));
                double roll = Math.Atan2(2 * (q.W * q.Z + q.X * q.Y), 1 - 2 * (q.X * q.X + q.Z * q.Z));
                return new Vector3(Degrees(pitch), Degrees(yaw), Degrees(roll));
            }
        }
        static float Degrees(double radians) => (float) ((radians * 180 / Math.PI + 360) % 360);
        internal bool IsUnder(Transform ancestor) => this == ancestor || parent != null && parent.IsUnder(ancestor);
        public void Translate(Vector3 translation) => Translate(translation, Space.Self);
        public void Translate(Vector3 translation, Space relativeTo) =>
            position = position + (relativeTo == Space.World ? translation : rotation * translation);
        public void Translate(float x, float y, float z, Transform relativeTo) =>
            position = position + relativeTo.rotation * new Vector3(x, y, z);
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class Material
    {
        public Color color = Color.white;
    }

    public class Rigidbody : Component
    {
        public bool freezeRotation;
    }

    public class Camera : Component
    {
        /// <summary>
        /// This gives the first Camera of any object in the scene. Unity's Camera.main, in
        /// contrast, returns the first enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main => FindObjectOfType<Camera>();
        public float orthographicSize = 5;
    }

    // A class, not a struct: keyMove sets y on the result of an assignment, which C# allows only
    // on a reference. The operators hand out new ones, and keyMove writes the edited position back
    // to where it came from, so the result is the same as with a value.
    public class Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public override string ToString() => $"({x:0.###}, {y:0.###}, {z:0.###})";
    }

    public struct Quaternion
    {
        internal N.Quaternion value;
        internal Quaternion(N.Quaternion value) => this.value = value;
        // Turns z about Z, then x about X, then y about Y (degrees).
        public static Quaternion Euler(float x, float y, float z) =>
            new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y * MathF.PI / 180, x * MathF.PI / 180, z * MathF.PI / 180));
        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            N.Vector3 r = N.Vector3.Transform(new N.Vector3(v.x, v.y, v.z), q.value);
            return new Vector3(r.X, r.Y, r.Z);
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
        public static Color green => new Color(0, 1, 0, 1);
        public static Color white => new Color(1, 1, 1, 1);
        public static Color cyan => new Color(0, 1, 1, 1);
        public override string ToString() => $"({r:0.###}, {g:0.###}, {b:0.###}, {a:0.###})";
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
        public override string ToString() => $"({x:0.###}, {y:0.###}, {width:0.###}, {height:0.###})";
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
    }

    public enum KeyCode { UpArrow, DownArrow, RightArrow, LeftArrow }

    public enum Space { World, Self }

    // This frame's input; the host sets it.
    public static class Input
    {
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static readonly HashSet<int> buttons = new HashSet<int>();
        public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static Vector3 mousePosition = new Vector3(0, 0, 0);
        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
        public static bool GetMouseButton(int button) => buttons.Contains(button);
        public static bool GetKey(KeyCode key) => keys.Contains(key);
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Screen
    {
        public static int height;
    }

    // Draws nothing: each button of the frame is recorded for the host to print.
    public static class GUI
    {
        public static Color backgroundColor;
        public static readonly List<(string text, Rect position, Color background)> buttons = new List<(string, Rect, Color)>();
        public static bool Button(Rect position, string text)
        {
            buttons.Add((text, position, backgroundColor));
            // Always false in this stub, so no button ever counts as clicked; in Unity, GUI.Button
            // returns true on the frame it is clicked.
            return false;
        }
    }

    public static class Application
    {
        // The host's builder of each scene, by index.
        public static readonly Dictionary<int, Action> levels = new Dictionary<int, Action>();
        public static int pendingLevel = -1;
        public static bool isPlaying;
        // Marks the scene for the host to load at the end of the frame.
        public static void LoadLevel(int index) => pendingLevel = index;
        public static void Quit() => isPlaying = false;
        public static void Load(int index)
        {
            pendingLevel = -1;
            GameObject.scene = new List<GameObject>();
            levels[index]();
            GameObject.SendToScene("Awake");
            GameObject.SendToScene("Start");
            isPlaying = true;
        }
    }

    public class AddComponentMenuAttribute : Attribute
    {
        public AddComponentMenuAttribute(string menuName) { }
    }
}

// Stand-in for the Unity engine: the members that the scripts call, and the part of the engine that runs them
// (Engine: the host builds each scene, feeds touches and runs frames). It draws nothing.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public static void Destroy(Object obj)
        {
            // Only the flag is set, and Frame drops flagged objects at its end; a flagged
            // component stays attached, unlike Unity, which removes a destroyed component.
            obj.destroyed = true;
        }
    }

    public class GameObject : Object
    {
        public string name;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform => GetComponent<Transform>();

        public T AddComponent<T>() where T : Component, new()
        {
            // No Awake or OnEnable runs here, unlike Unity, which calls them inside AddComponent;
            // Start comes with the next Frame.
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
    }

    // A unit quad placed by the transform
    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();

        public Bounds bounds => new Bounds(transform.position, transform.localScale);
    }

    public class Material
    {
        public Color color = Color.white;
    }

    // Orthographic; screen coordinates are pixels from the bottom left
    public class Camera : Component
    {
        public float orthographicSize = 5f;
        /// <summary>
        /// The screen size is fixed at 800 by 600 pixels, unlike Unity, where it follows the
        /// display.
        /// </summary>
        public int pixelWidth = 800;
        public int pixelHeight = 600;

        /// <summary>
        /// The first object with a Camera wins, unlike Unity, which looks for a camera tagged
        /// MainCamera.
        /// </summary>
        public static Camera main => Engine.objects.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float unit = 2f * orthographicSize / pixelHeight;
            Vector3 centre = transform.position;
            return new Vector3(centre.x + (position.x - pixelWidth / 2f) * unit, centre.y + (position.y - pixelHeight / 2f) * unit, centre.z + position.z);
        }
    }

    public class AudioSource : Component
    {
        public void Play()
        {
            System.Console.WriteLine("Sound: " + gameObject.name);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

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
    }

    public struct Bounds
    {
        public Vector3 center;
        public Vector3 size;

        public Bounds(Vector3 center, Vector3 size)
        {
            this.center = center;
            this.size = size;
        }

        public bool Contains(Vector3 point)
        {
            return Mathf.Abs(point.x - center.x) <= size.x / 2f && Mathf.Abs(point.y - center.y) <= size.y / 2f && Mathf.Abs(point.z - center.z) <= size.z / 2f;
        }
    }

    public struct Color
    {
        public float r, g, b;

        public Color(float r, float g, float b)
        {
            this.r = r;
            this.g = g;
            this.b = b;
        }

        public static readonly Color white = new Color(1f, 1f, 1f);
        public static readonly Color black = new Color(0f, 0f, 0f);
        public static readonly Color red = new Color(1f, 0f, 0f);
        public static readonly Color green = new Color(0f, 1f, 0f);
        public static readonly Color blue = new Color(0f, 0f, 1f);
        public static readonly Color yellow = new Color(1f, 0.92f, 0.016f);
        public static readonly Color magenta = new Color(1f, 0f, 1f);
        public static readonly Color cyan = new Color(0f, 1f, 1f);
        public static readonly Color grey = new Color(0.5f, 0.5f, 0.5f);
    }

    public static class Mathf
    {
        public static float Abs(float f)
        {
            return System.Math.Abs(f);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.WriteLine(message);
        }
    }

    public static class Application
    {
        private static string dataPath = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), "slime");

        // A folder of this user's; a test may point it elsewhere
        public static string persistentDataPath
        {
            get { Directory.CreateDirectory(dataPath); return dataPath; }
            // Unity's persistentDataPath is read-only; this stub adds a setter.
            set { dataPath = value; }
        }

        public static void OpenURL(string url)
        {
            // Only prints the link, where Unity would open it.
            System.Console.WriteLine("Open URL: " + url);
        }
    }

    public class TooltipAttribute : System.Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }

    public class RangeAttribute : System.Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    public class TextAreaAttribute : System.Attribute
    {
        public TextAreaAttribute(int minLines, int maxLines) { }
    }

    public class AddComponentMenuAttribute : System.Attribute
    {
        public AddComponentMenuAttribute(string menuName) { }
    }

    /// <summary>
    /// Only two of Unity's five phases; Moved, Stationary and Canceled are absent.
    /// </summary>
    public enum TouchPhase
    {
        Began,
        Ended
    }

    public struct Touch
    {
        public int fingerId;
        public Vector3 position;
        public TouchPhase phase;
    }

    // What the engine does for the scripts, frame by frame
    public static class Engine
    {
        public static List<GameObject> objects = new List<GameObject>(); // the active scene's
        public static List<Touch> touches = new List<Touch>(); // this frame's
        public static System.Action<int> buildScene; // the host's builder, by build index

        public static bool LoadPending => SceneManager.next >= 0;

        public static void Touch(int fingerId, float x, float y, TouchPhase phase)
        {
            touches.Add(new Touch { fingerId = fingerId, position = new Vector3(x, y, 0f), phase = phase });
            Frame();
        }

        public static void Frame()
        {
            if (LoadPending)
            {
                objects.ForEach(o => o.destroyed = true);
                objects.Clear();
                SceneManager.active = SceneManager.next;
                SceneManager.next = -1;
                buildScene(SceneManager.active);
            }
            for (int i = 0; i < objects.Count; i++)
            {
                foreach (MonoBehaviour behaviour in Behaviours(objects[i]).Where(b => !b.started))
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            }
            foreach (Touch touch in touches.Where(t => t.phase == TouchPhase.Began))
            {
                foreach (GameObject o in objects.Where(o => IsHit(o, touch.position)).ToArray())
                {
                    foreach (MonoBehaviour behaviour in Behaviours(o))
                    {
                        Call(behaviour, "OnMouseDown");
                    }
                }
            }
            for (int i = 0; i < objects.Count; i++)
            {
                foreach (MonoBehaviour behaviour in Behaviours(objects[i]))
                {
                    Call(behaviour, "Update");
                }
            }
            touches.Clear();
            objects.RemoveAll(o => o.destroyed);
        }

        private static MonoBehaviour[] Behaviours(GameObject o)
        {
            return o.components.OfType<MonoBehaviour>().ToArray();
        }

        private static void Call(MonoBehaviour behaviour, string method)
        {
            behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        /// <summary>
        /// A hit needs only a Renderer's bounds, unlike Unity, where OnMouseDown needs a Collider.
        /// </summary>
        private static bool IsHit(GameObject o, Vector3 screenPosition)
        {
            Renderer renderer = o.GetComponent<Renderer>();
            if (renderer == null) { return false; }
            Vector3 point = Camera.main.ScreenToWorldPoint(screenPosition);
            point.z = renderer.bounds.center.z;
            return renderer.bounds.Contains(point);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        internal static int active;
        internal static int next = -1;

        // Takes effect after the current frame
        public static void LoadScene(int sceneBuildIndex)
        {
            next = sceneBuildIndex;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { buildIndex = active };
        }
    }
}

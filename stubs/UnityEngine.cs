// Stand-in for the Unity engine, not Unity itself: GameObjects, components, the MonoBehaviour
// lifecycle called by reflection as Unity calls it, coroutines, PlayerPrefs in a file and scene loads.
// Only the members that the scripts and the start call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Unlike Unity's, which destroys any Object at the end of the frame, this stub takes only
        /// a GameObject and at once deactivates it, unparents it and drops it from the list Find
        /// searches.
        /// </summary>
        public static void Destroy(Object obj)
        {
            GameObject gameObject = (GameObject)obj;
            gameObject.SetActive(false);
            gameObject.transform.SetParent(null);
            GameObject.all.Remove(gameObject);
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> all = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf = true;
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Only sets the flag here, while Unity also calls OnEnable or OnDisable.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        /// <summary>
        /// Calls Awake at once even on an inactive object, while Unity waits until the object is
        /// first active.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            Engine.Call(component, "Awake", null);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        // Unlike Unity's, finds inactive objects too, as a click's argument may lie in a closed page.
        public static GameObject Find(string name)
        {
            return all.FirstOrDefault(g => g.name == name);
        }

        /// <summary>
        /// A method that no component has is ignored silently here, while Unity's SendMessage logs
        /// an error by default.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (Component component in components.ToList())
            {
                Engine.Call(component, methodName, value);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }
    }

    public class Transform : Component, IEnumerable
    {
        public Transform parent;
        List<Transform> children = new List<Transform>();

        public void SetParent(Transform value)
        {
            parent?.children.Remove(this);
            parent = value;
            value?.children.Add(this);
        }

        public IEnumerator GetEnumerator()
        {
            return children.GetEnumerator();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>
        /// Runs even on an inactive object and returns nothing, while Unity refuses to start a
        /// coroutine on an inactive object and returns a Coroutine.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Run(routine);
        }
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;

        public void Play()
        {
            isPlaying = enabled;
        }
    }

    public class Sprite : Object
    {
    }

    public record struct Color(float r, float g, float b, float a)
    {
        public static readonly Color white = new Color(1, 1, 1, 1);
        public static readonly Color red = new Color(1, 0, 0, 1);
        public static readonly Color green = new Color(0, 1, 0, 1);
        public static readonly Color yellow = new Color(1, 0.92f, 0.016f, 1);
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t)
        {
            return a + (b - a) * Math.Clamp(t, 0, 1);
        }
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public enum RuntimePlatform
    {
        LinuxPlayer,
        Android
    }

    public static class Application
    {
        public static RuntimePlatform platform;
        public static string version = typeof(Application).Assembly.GetName().Version.ToString(2);
    }

    public class HeaderAttribute : Attribute
    {
        public readonly string header;

        public HeaderAttribute(string header)
        {
            this.header = header;
        }
    }

    public class WaitForSeconds
    {
        internal float left;

        public WaitForSeconds(float seconds)
        {
            left = seconds;
        }
    }

    // Saved in a file in the working folder, one key=value a line, so a restart keeps them.
    public static class PlayerPrefs
    {
        public static string path = "PlayerPrefs.txt";

        static Dictionary<string, int> Load()
        {
            return File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
        }

        public static int GetInt(string key)
        {
            return Load().GetValueOrDefault(key);
        }

        public static void SetInt(string key, int value)
        {
            Dictionary<string, int> values = Load();
            values[key] = value;
            File.WriteAllLines(path, values.Select(p => p.Key + "=" + p.Value));
        }
    }

    // Not Unity's: what its player loop does, one frame a call.
    public static class Engine
    {
        internal static List<IEnumerator> coroutines = new List<IEnumerator>();

        internal static void Call(object target, string method, object value)
        {
            MethodInfo info = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            info?.Invoke(target, info.GetParameters().Length == 0 ? null : new[] { value });
        }

        // Runs the coroutine to its first yield, as StartCoroutine does.
        internal static void Run(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                coroutines.Add(routine);
            }
        }

        // Start before a behaviour's first Update, Update on active ones, then each coroutine's next step.
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            foreach (GameObject gameObject in GameObject.all.ToList())
            {
                foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>().ToList())
                {
                    if (gameObject.activeInHierarchy && behaviour.enabled)
                    {
                        if (!behaviour.started)
                        {
                            behaviour.started = true;
                            Call(behaviour, "Start", null);
                        }
                        Call(behaviour, "Update", null);
                    }
                }
            }
            foreach (IEnumerator routine in coroutines.ToList())
            {
                WaitForSeconds wait = routine.Current as WaitForSeconds;
                if (wait == null || (wait.left -= deltaTime) <= 0)
                {
                    coroutines.Remove(routine);
                    Run(routine);
                }
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Text : Graphic
    {
        public string text;
        public int fontSize = 14;
    }

    public class Button : MonoBehaviour
    {
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current;
        public GameObject currentSelectedGameObject;

        void Awake()
        {
            current = this;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scene last loaded, for the screen to show.
        public static int? loadedScene;

        /// <summary>
        /// Only records the index, while Unity unloads the current scene and loads the new one.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            loadedScene = sceneBuildIndex;
        }
    }
}

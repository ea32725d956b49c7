// Stand-in for the Unity engine (UnityEngine): only the members this game calls. Unity is the host
// and is not rebuilt; Engine.cs does the host's part of loading a scene and running time.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public class Object
    {
        public string name;
    }

    public class GameObject : Object
    {
        List<Component> components = new List<Component>();
        public Transform transform;
        public bool activeSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            // Unity gives a new GameObject a plain Transform, but here every object gets a
            // RectTransform.
            transform = AddComponent<RectTransform>();
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Only the flag changes here. Unity would also run OnEnable or OnDisable, and Awake on
        /// first activation, which this stub never does.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            // This only queues the component, and its Awake waits for Engine.Play. Unity calls
            // Awake inside AddComponent.
            T component = new T { gameObject = this };
            components.Add(component);
            Engine.Added(component);
            return component;
        }

        public T GetComponent<T>() where T : class => components.Find(c => c is T) as T;

        public T[] GetComponentsInChildren<T>(bool includeInactive) where T : class
        {
            List<T> found = new List<T>();
            if (includeInactive || activeInHierarchy)
            {
                components.ForEach(c => { if (c is T) found.Add(c as T); });
                transform.children.ForEach(child => found.AddRange(child.gameObject.GetComponentsInChildren<T>(includeInactive)));
            }
            return found.ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Transform parent;
        public List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Vector3 position
        {
            // Positions just add up along the parents. Unity also applies each parent's rotation
            // and scale.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public void SetParent(Transform newParent)
        {
            // Unity also removes the transform from its old parent's children and accepts a null
            // parent. This stub does neither.
            parent = newParent;
            newParent.children.Add(this);
        }
    }

    public class RectTransform : Transform
    {
    }

    public class MonoBehaviour : Component
    {
        public void Invoke(string methodName, float time) => Engine.Schedule(time, () => Engine.Call(this, methodName));
        public void StartCoroutine(IEnumerator routine) => Engine.Step(routine);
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

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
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

        public static Color white => new Color(1, 1, 1, 1);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
    }

    public class Material : Object
    {
        Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public void SetColor(string property, Color color) => colors[property] = color;
        public Color GetColor(string property) => colors[property];
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop;
        public void Play() => Debug.Log("play " + clip.name);
        public void PlayOneShot(AudioClip oneShot) => Debug.Log("play " + oneShot.name);
    }

    /// <summary>
    /// Unity returns null for a path with no asset.
    /// </summary>
    public static class Resources
    {
        // The art and sounds are not in this repository: each load gives a blank asset named by its path.
        public static T Load<T>(string path) where T : Object, new() => new T { name = path };
    }

    public static class Time
    {
        public static float time;
        public static float timeScale = 1;
    }

    public static class Application
    {
        public static string identifier = "";
        public static string persistentDataPath = "";
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
        public static void Quit() => Debug.Log("Quit");
    }

    public static class Social
    {
        public static void ReportScore(long score, string board, System.Action<bool> callback)
        {
            Debug.Log("ReportScore " + score + " to board " + board);
            callback(true);
        }

        public static void ReportProgress(string achievementID, double progress, System.Action<bool> callback)
        {
            Debug.Log("ReportProgress " + achievementID + " " + progress);
            callback(true);
        }

        public static void ShowLeaderboardUI() => Debug.Log("ShowLeaderboardUI");
        public static void ShowAchievementsUI() => Debug.Log("ShowAchievementsUI");
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public class WaitForSeconds
    {
        public float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class HideInInspectorAttribute : System.Attribute
    {
    }

    public static class Debug
    {
        public static void Log(object message) => System.Console.WriteLine(message);
    }
}

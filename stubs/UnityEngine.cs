// A stand-in for the Unity engine and TextMeshPro, not either of them: only the members that the game's
// scripts call, and Unity's own part that loads a scene and runs its frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// Only x, unlike Unity's Vector3, which also has y and z.
    /// </summary>
    public record struct Vector3(float x)
    {
        public static Vector3 right => new Vector3(1f);

        public static Vector3 operator *(Vector3 vector, float factor) => new Vector3(vector.x * factor);
    }

    public record struct Color(float r, float g, float b);

    // Unity's values: the typed character of each key.
    public enum KeyCode
    {
        A = 'a',
        D = 'd',
        R = 'r'
    }

    public class Transform
    {
        public Vector3 position;

        public void Translate(Vector3 translation)
        {
            position.x += translation.x;
        }
    }

    public class Component
    {
        public GameObject gameObject;

        public Transform transform => gameObject.transform;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    public class SpriteRenderer : Component
    {
        public Color color;
        public bool enabled = true;
    }

    public class GameObject
    {
        public string name;
        public string tag;
        public Transform transform = new Transform();
        internal readonly List<Component> components = new List<Component>();

        // A new object belongs to the scene being loaded.
        public GameObject(string name)
        {
            this.name = name;
            SceneManager.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        public T GetComponent<T>() where T : Component => GetComponent(typeof(T)) as T;

        public static GameObject Find(string name) => SceneManager.objects.FirstOrDefault(o => o.name == name);

        /// <summary>
        /// A tag with no object gives null here; Unity throws for a tag that is not defined.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

        public static GameObject[] FindGameObjectsWithTag(string tag) => SceneManager.objects.Where(o => o.tag == tag).ToArray();
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
    }

    public static class Input
    {
        internal static KeyCode[] keysDown = new KeyCode[0];

        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        // The build's scenes by name, each the method that creates its objects.
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        private static string activeScene, sceneToLoad;

        public static Scene GetActiveScene() => new Scene { name = activeScene };

        // As in Unity, the scene is replaced at the start of the next frame.
        public static void LoadScene(string name)
        {
            sceneToLoad = name;
        }

        // Unity's part: one frame, with the keys that went down since the last one.
        public static void Frame(params KeyCode[] keysDown)
        {
            if (sceneToLoad != null)
            {
                objects.Clear();
                activeScene = sceneToLoad;
                sceneToLoad = null;
                scenes[activeScene]();
            }
            Input.keysDown = keysDown;
            MonoBehaviour[] behaviours = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToArray();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                Call(behaviour, "Update");
            }
        }

        private static void Call(MonoBehaviour behaviour, string method)
        {
            // Only non-public Start and Update are called here; Unity calls them whatever their
            // access.
            behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(behaviour, null);
        }
    }
}

namespace TMPro
{
    public class TMP_Text
    {
        public string text = "";
    }
}

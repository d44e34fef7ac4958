// A plain stand-in for the Unity engine: the members that src/ and host/ call. No physics or rendering.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // Unlike Unity, the copy keeps the original's name without "(Clone)", and the rotation
            // argument is ignored.
            var copy = new GameObject(original.name, original.components.Select(c => (Component)c.MemberwiseClone()).ToArray());
            copy.transform.position = position;
            SceneManager.objects.Add(copy);
            copy.SendMessage("Awake");
            return copy;
        }

        public static T Instantiate<T>(T original) where T : Component =>
            Instantiate(original.gameObject, original.transform.position, default).GetComponent<T>();

        /// <summary>
        /// Removes the object at once, where Unity defers destruction to the end of the frame.
        /// </summary>
        public static void Destroy(GameObject obj) => SceneManager.objects.Remove(obj);

        public static void DontDestroyOnLoad(GameObject obj) => obj.kept = true;
    }

    public class GameObject : Object
    {
        public bool activeSelf = true;
        public string tag;
        public int layer;
        public Transform transform = new();
        public Component[] components;
        public bool kept, started;

        public GameObject(string name, params Component[] components)
        {
            this.name = name;
            this.components = components;
            foreach (var c in components) c.gameObject = this;
        }

        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public static GameObject FindGameObjectWithTag(string tag) => SceneManager.objects.Find(o => o.tag == tag);

        public void SendMessage(string methodName, object value = null)
        {
            foreach (var c in components)
            {
                var method = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                // A message that no component handles is dropped silently, while Unity by default
                // logs an error.
                method?.Invoke(c, value == null ? null : new[] { value });
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
    }

    public class MonoBehaviour : Component { }

    public class Transform
    {
        public Vector3 position;
        public Quaternion rotation;
    }

    public record struct Vector2(float x, float y)
    {
        public static Vector2 up => new(0, 1);
        public static Vector2 left => new(-1, 0);
        public static Vector2 operator *(Vector2 v, float f) => new(v.x * f, v.y * f);
    }

    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 left => new(-1, 0, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 v, float f) => new(v.x * f, v.y * f, v.z * f);
    }

    public struct Quaternion { }

    public class Rigidbody2D : Component { public Vector2 linearVelocity; }

    public class SpriteRenderer : Component { public Sprite sprite; }

    public class Sprite : Object { }
    public class AudioClip : Object { }
    public class Collision2D { }
    public class Collider2D : Component { }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public void Play() => PlayOneShot(clip);
        public void PlayOneShot(AudioClip clip) => Console.WriteLine("sound: " + clip.name);
    }

    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>
        /// A fixed 0.02 s per frame scaled by timeScale, where Unity measures real frame time.
        /// </summary>
        public static float deltaTime => 0.02f * timeScale;
    }

    public static class Random
    {
        public static float Range(float min, float max) => min + System.Random.Shared.NextSingle() * (max - min);
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, int> ints = File.Exists("PlayerPrefs.txt")
            ? File.ReadAllLines("PlayerPrefs.txt").Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new();

        public static int GetInt(string key, int defaultValue) => ints.GetValueOrDefault(key, defaultValue);
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void Save() => File.WriteAllLines("PlayerPrefs.txt", ints.Select(p => p.Key + "=" + p.Value));
    }

    public static class Application
    {
        public static bool isQuitting;
        /// <summary>
        /// Only sets the flag the host loop reads, where Unity's Quit ends the player.
        /// </summary>
        public static void Quit() => isQuitting = true;
    }

    public static class Resources
    {
        public static Dictionary<string, GameObject> prefabs = new();
        public static T Load<T>(string path) where T : Object => prefabs.GetValueOrDefault(path)?.GetComponent<T>();
    }

    public static class Debug
    {
        public static void LogError(object message) => Console.Error.WriteLine(message);
    }

    public enum RuntimeInitializeLoadType { BeforeSceneLoad }

    public class RuntimeInitializeOnLoadMethodAttribute : Attribute { public RuntimeInitializeOnLoadMethodAttribute(RuntimeInitializeLoadType t) { } }

    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
}

namespace UnityEngine.UI
{
    public class Image : Component { public float alphaHitTestMinimumThreshold; }
}

namespace TMPro
{
    public class TMP_Text : UnityEngine.Component { public string text; }
}

namespace UnityEngine.InputSystem
{
    public class InputAction
    {
        public bool pressed;
        public bool WasPressedThisFrame() => pressed;
    }

    public class InputActionAsset : Dictionary<string, InputAction>
    {
        public InputAction FindAction(string name) => TryGetValue(name, out var action) ? action : this[name] = new();
    }

    public static class InputSystem
    {
        public static InputActionAsset actions = new();
    }
}

namespace UnityEngine.SceneManagement
{
    public record struct Scene(string name);

    public static class SceneManager
    {
        public static List<GameObject> objects = new();
        public static Dictionary<string, Func<GameObject[]>> scenes = new();
        static Scene active;

        public static Scene GetActiveScene() => active;

        public static void LoadScene(string name)
        {
            // Loads at once, where Unity completes LoadScene in the next frame.
            objects.RemoveAll(o => !o.kept);
            active.name = name;
            foreach (var o in scenes[name]())
            {
                objects.Add(o);
                o.SendMessage("Awake");
            }
        }

        // For the start: one frame.
        public static void RunFrame()
        {
            foreach (var o in objects.ToArray().Where(o => o.activeSelf))
            {
                if (!o.started) o.SendMessage("Start");
                o.started = true;
                o.SendMessage("Update");
            }
            foreach (var action in InputSystem.InputSystem.actions.Values) action.pressed = false;
        }
    }
}

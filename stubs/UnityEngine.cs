// Stand-in for the Unity engine: a plain replacement, not Unity, holding only the members that the
// game's scripts in src/ call. Engine.cs beside it does the part the engine plays at run time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
    }

    // Keeps the Euler angles in degrees, from 0 to 360: the scripts only copy rotations and turn
    // about one axis at a time.
    public struct Quaternion
    {
        public Vector3 eulerAngles;
    }

    public class GameObject
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        // A new object joins the scene, as in Unity.
        public GameObject()
        {
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        internal Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 position;
        public Quaternion rotation;

        public Transform parent
        {
            get;
            set { field?.children.Remove(this); field = value; value?.children.Add(this); }
        }

        public Transform GetChild(int index) => children[index];

        public void Rotate(float x, float y, float z)
        {
            var e = rotation.eulerAngles + new Vector3(x, y, z);
            rotation.eulerAngles = new Vector3(Wrap(e.x), Wrap(e.y), Wrap(e.z));
        }

        static float Wrap(float degrees) => (degrees % 360 + 360) % 360;
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class Animator : Behaviour { }

    public class Collider : Component { }

    public enum ForceMode { Acceleration }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        // The only mode called: an acceleration applied over one physics step of 0.02 s.
        public void AddForce(float x, float y, float z, ForceMode mode) => velocity += new Vector3(x, y, z) * 0.02f;
    }

    public class MonoBehaviour : Behaviour
    {
        internal readonly HashSet<string> began = new HashSet<string>();

        public static void print(object message) => Console.WriteLine(message);

        // Runs the routine at once up to its first yield, as Unity does.
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(routine);

        public static void Destroy(GameObject obj, float t) => Engine.destroyAt[obj] = Time.time + t;
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public static class Time
    {
        // Game time: frame lengths scaled by timeScale.
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> saved = new Dictionary<string, int>();

        public static int GetInt(string key) => saved.TryGetValue(key, out var value) ? value : 0;
        public static void SetInt(string key, int value) => saved[key] = value;
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        float fill;

        public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0f, 1f); }
    }

    public class Text : Component
    {
        public string text = "";
    }
}

namespace UnityEngine.Advertisements
{
    // The ad service: LevelManger.cs names the namespace and calls nothing in it.
    public static class Advertisement { }
}

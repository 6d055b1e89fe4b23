// Stand-in for the Unity engine's run time: a plain replacement, not Unity. It holds the scene,
// wires a script's fields as a loaded scene does, and steps frames: game time, Awake, Start and
// Update, coroutines and delayed Destroys. Physics is not simulated: callers report triggers.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly Dictionary<GameObject, float> destroyAt = new Dictionary<GameObject, float>();
        static readonly Dictionary<IEnumerator, float> resumeAt = new Dictionary<IEnumerator, float>();

        // An empty scene on a fresh device: no objects, nothing saved, time and sound as at start.
        public static void Reset()
        {
            objects.Clear();
            destroyAt.Clear();
            resumeAt.Clear();
            PlayerPrefs.saved.Clear();
            Time.time = Time.deltaTime = 0;
            Time.timeScale = AudioListener.volume = 1;
        }

        // A new object holding script T; each of its public object fields gets a new object of its
        // own (with the component the field's type names), as the scene file would hand it.
        public static T Add<T>() where T : MonoBehaviour
        {
            var script = new GameObject().AddComponent<T>();
            foreach (var field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                var type = field.FieldType;
                if (type == typeof(GameObject)) field.SetValue(script, new GameObject());
                else if (typeof(Component).IsAssignableFrom(type))
                    field.SetValue(script, type == typeof(Transform) ? new GameObject().transform : new GameObject().AddComponent(type));
            }
            return script;
        }

        // Sets a serialized field, private ones included, as the scene file would.
        public static void Set(object script, string field, object value) =>
            script.GetType().GetField(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).SetValue(script, value);

        // One frame of the given real length.
        public static void Step(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            var scripts = objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(s => s.enabled).ToList();
            foreach (var stage in new[] { "Awake", "Start", "Update" })
                foreach (var script in scripts)
                    if (stage == "Update" || script.began.Add(stage))
                        script.GetType().GetMethod(stage, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                            ?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, null, null);
            foreach (var routine in resumeAt.Where(r => r.Value <= Time.time).Select(r => r.Key).ToList())
                Resume(routine);
            foreach (var obj in destroyAt.Where(d => d.Value <= Time.time).Select(d => d.Key).ToList())
            {
                destroyAt.Remove(obj);
                Remove(obj);
            }
        }

        internal static void Resume(IEnumerator routine)
        {
            if (routine.MoveNext()) resumeAt[routine] = Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0);
            else resumeAt.Remove(routine);
        }

        static void Remove(GameObject obj)
        {
            objects.Remove(obj);
            foreach (var child in obj.transform.children) Remove(child.gameObject);
        }
    }
}

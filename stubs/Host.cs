// Stand-in for the Unity engine's player loop, driven by the host program: it builds scenes, steps
// frames and loads scenes. Not part of Unity's API; the host calls it in the engine's place.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        internal sealed class Timer
        {
            internal MonoBehaviour owner;
            internal double due;
            internal Action run;
            internal bool invoke;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Timer> timers = new List<Timer>();
        internal static double now;
        internal static int? sceneToLoad;
        private static List<Component> toWake;

        /// <summary>Scene names by build index, as the build settings would give them.</summary>
        public static readonly Dictionary<int, string> sceneNames = new Dictionary<int, string>();

        /// <summary>Runs build, then wakes what it made, as a scene load wakes its objects.</summary>
        public static void Build(Action build)
        {
            toWake = new List<Component>();
            try
            {
                build();
            }
            finally
            {
                List<Component> list = toWake;
                toWake = null;
                foreach (Component c in list.Where(c => !c.awoken && c.gameObject.inScene && c.gameObject.activeInHierarchy))
                {
                    Awake(c);
                }
            }
        }

        /// <summary>Takes a built, inactive tree out of the scene so that it serves as a prefab.</summary>
        public static void Prefab(GameObject go)
        {
            foreach (Transform t in Tree(go.transform))
            {
                t.gameObject.inScene = false;
                objects.Remove(t.gameObject);
            }
            go.activeSelf = true;
        }

        /// <summary>One frame of 0.02 s times Time.timeScale.</summary>
        public static void Step()
        {
            // Every frame is one physics step here: FixedUpdate runs exactly once per Update with
            // the same deltaTime, where Unity runs it on its own fixed clock, zero or more times a
            // frame.
            Time.deltaTime = 0.02f * Time.timeScale;
            now += Time.deltaTime;
            List<MonoBehaviour> scripts = objects.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour s in scripts.Where(s => Live(s) && !s.started))
            {
                s.started = true;
                Call(s, "Start", null);
            }
            foreach (MonoBehaviour s in scripts.Where(s => s.started))
            {
                if (Live(s)) Call(s, "FixedUpdate", null);
            }
            foreach (Rigidbody2D rb in Active<Rigidbody2D>().ToList())
            {
                // This step moves each active body by velocity times deltaTime and nothing more;
                // it applies none of the gravity or collisions that Unity's physics step would.
                rb.transform.position += (Vector3)(rb.velocity * Time.deltaTime);
            }
            foreach (MonoBehaviour s in scripts.Where(s => s.started))
            {
                if (Live(s)) Call(s, "Update", null);
            }
            foreach (Timer t in timers.Where(t => t.due <= now + 1e-4).OrderBy(t => t.due).ToList())
            {
                if (timers.Remove(t) && !t.owner.destroyed) t.run();
            }
            Input.wasHeld = Input.mouseHeld;
            if (sceneToLoad is int index)
            {
                sceneToLoad = null;
                Load(index);
            }
        }

        /// <summary>Steps frames for the given seconds of scaled time.</summary>
        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / 0.02f); i > 0; i--) Step();
        }

        /// <summary>Ends everything, kept objects too, as a fresh start of the engine.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects) Destroy(go);
            objects.Clear();
            timers.Clear();
            now = 0;
            sceneToLoad = null;
            Time.timeScale = 1f;
            Input.mouseHeld = Input.wasHeld = false;
            Input.mousePosition = Input.acceleration = Vector3.zero;
            Physics2D.gravity = new Vector2(0f, -9.81f);
            PlayerPrefs.DeleteAll();
            SceneManager.Reset();
        }

        private static void Load(int index)
        {
            foreach (GameObject go in objects.Where(g => !Root(g).kept).ToList())
            {
                foreach (MonoBehaviour s in go.components.OfType<MonoBehaviour>().Where(s => s.awoken)) Call(s, "OnDestroy", null);
                Destroy(go);
                objects.Remove(go);
            }
            timers.RemoveAll(t => t.owner.destroyed);
            sceneNames.TryGetValue(index, out string sceneName);
            Build(() => SceneManager.Loaded(index, sceneName));
        }

        private static void Destroy(GameObject go)
        {
            go.destroyed = true;
            go.components.ForEach(c => c.destroyed = true);
        }

        internal static IEnumerable<T> Active<T>() => objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>();

        private static bool Live(MonoBehaviour s) => !s.destroyed && s.awoken && s.enabled && s.gameObject.activeInHierarchy;

        private static GameObject Root(GameObject go) => go.transform.parent == null ? go : Root(go.transform.parent.gameObject);

        private static IEnumerable<Transform> Tree(Transform t) => new[] { t }.Concat(t.children.SelectMany(Tree));

        internal static void Wake(GameObject go)
        {
            if (!go.inScene || !go.activeInHierarchy) return;
            foreach (Transform t in Tree(go.transform).Where(t => t.gameObject.activeInHierarchy))
            {
                foreach (Component c in t.gameObject.components.Where(c => !c.awoken).ToList())
                {
                    if (toWake == null) Awake(c);
                    else if (!toWake.Contains(c)) toWake.Add(c);
                }
            }
        }

        private static void Awake(Component c)
        {
            c.awoken = true;
            if (c is MonoBehaviour s) Call(s, "Awake", null);
        }

        internal static GameObject Clone(GameObject source, Transform parent)
        {
            GameObject go = new GameObject(source.name) { tag = source.tag, activeSelf = source.activeSelf };
            go.transform.SetParent(parent);
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localScale = source.transform.localScale;
            go.transform.eulerAngles = source.transform.eulerAngles;
            foreach (Component c in source.components.Where(c => !(c is Transform)))
            {
                // The copy is shallow: fields that point into the source tree still point there,
                // where Unity's Instantiate points them at the matching parts of the clone.
                Component copy = c.Copy();
                copy.gameObject = go;
                copy.awoken = copy.started = false;
                go.components.Add(copy);
            }
            foreach (Transform child in source.transform.children) Clone(child.gameObject, go.transform);
            return go;
        }

        internal static void Later(MonoBehaviour owner, double due, Action run, bool invoke = true) =>
            timers.Add(new Timer { owner = owner, due = due, run = run, invoke = invoke });

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                // Any yield other than WaitForSeconds, null included, resumes after no wait, in
                // the timer pass of this Step or the next, where Unity waits for the next frame.
                double wait = routine.Current is WaitForSeconds w ? w.seconds : 0;
                Later(owner, now + wait, () => Resume(owner, routine), false);
            }
        }

        /// <summary>Finds the method by name through the class and its bases, private ones included.</summary>
        internal static void Call(MonoBehaviour script, string methodName, object value)
        {
            for (Type type = script.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                MethodInfo method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length <= 1);
                if (method == null) continue;
                try
                {
                    method.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { value });
                }
                catch (TargetInvocationException e)
                {
                    ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
                return;
            }
        }
    }
}

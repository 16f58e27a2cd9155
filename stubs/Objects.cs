// Stand-in for the Unity engine: objects, components, messages and transforms, with only the
// members that the game's scripts call. The host drives it through Host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aliveA = !ReferenceEquals(a, null) && !a.destroyed;
            bool aliveB = !ReferenceEquals(b, null) && !b.destroyed;
            return aliveA && aliveB ? ReferenceEquals(a, b) : aliveA == aliveB;
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => ReferenceEquals(this, other);

        public override int GetHashCode() => base.GetHashCode();

        /// <summary>Clones a GameObject tree into the scene and wakes the clone at once.</summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            // Only a GameObject can be cloned here: a component fails this cast, where Unity
            // clones the component's object and returns the copied component.
            GameObject clone = Host.Clone((GameObject)(Object)original, null);
            clone.name = original.name + "(Clone)";
            Host.Wake(clone);
            return (T)(Object)clone;
        }

        public static T FindObjectOfType<T>() where T : Object =>
            Host.Active<T>().FirstOrDefault();

        public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? (GameObject)target).kept = true;
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept, inScene = true;

        public string tag = "Untagged";

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public Transform transform { get; }

        public bool activeSelf { get; internal set; } = true;

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            // No OnEnable or OnDisable is called here, unlike Unity, which calls them when an
            // object is shown or hidden.
            activeSelf = value;
            if (value)
            {
                Host.Wake(this);
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (transform != null)
            {
                Host.Wake(this);
            }
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        /// <summary>Calls the named method, private ones too, on every script of this object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            // Scripts without the method are skipped silently, and inactive objects get the
            // message too; Unity by default logs an error when no script has the method and sends
            // nothing to an inactive object.
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
            {
                Host.Call(script, methodName, value);
            }
        }
    }

    public class Component : Object
    {
        internal bool awoken, started;

        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public string tag => gameObject.tag;

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        internal Component Copy() => (Component)MemberwiseClone();
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) => Host.Later(this, Host.now + time, () => Host.Call(this, methodName, null));

        public void CancelInvoke() => Host.timers.RemoveAll(t => t.owner == this && t.invoke);

        /// <summary>Runs the routine up to its first yield now, and on from there as it waits.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Host.Resume(this, routine);
            return new Coroutine();
        }

        public static void print(object message) => Console.WriteLine(message);
    }

    public sealed class Coroutine
    {
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    /// <summary>Position is the parent's position plus localPosition; no rotation or scale is composed.</summary>
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }

        public Vector3 localPosition { get; set; }

        public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);

        public Vector3 eulerAngles { get; set; }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public Transform GetChild(int index) => children[index];

        /// <summary>Looks at direct children only; null when none has that name.</summary>
        public Transform Find(string childName) => children.FirstOrDefault(c => c.name == childName);

        public void SetParent(Transform newParent)
        {
            Vector3 keep = position;
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
            position = keep;
        }
    }

    public sealed class RectTransform : Component
    {
        public Vector2 sizeDelta;
    }
}
